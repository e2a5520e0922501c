/*
 * Builds one skull Image per round, as given by StaticHelper.rounds, under container and lays them
 * out left to right. SliceSkull then plays "Slice" on them from the last to the first while life
 * counts down.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class SkullSpawner : MonoBehaviour 
{
 public Transform container;
 public GameObject prefab;
 public int life;
 public List<Image> skulls;
 public float offset = 10f;
 public int startPosX = -100;

 void Start () 
 {
  int _maxCount = StaticHelper.rounds;
  life = _maxCount - 1;
  skulls = new List<Image>(_maxCount);
  
  for(int i = 1; i <= _maxCount;i++)
  {
   GameObject obj = (GameObject)Instantiate(prefab,Vector3.zero,Quaternion.identity);
   obj.name = "Skull_" + i;
   obj.transform.SetParent(container);
   obj.transform.localScale = new Vector3(1,1,1);
   skulls.Add(obj.GetComponent<Image>());
   // x = startPosX + i * width + offset. With width 50 and the defaults, skull 1 sits at -40 and
   // skull 2 at 10.
   obj.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(startPosX + (i * obj.GetComponent<RectTransform>().sizeDelta.x) + offset,0,0);
  }
 }

 public void SliceSkull()
 {
   skulls[life].GetComponent<Animator>().Play("Slice");
   life--;
 }

}
