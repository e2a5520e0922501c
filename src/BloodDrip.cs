/*
 * Paints a blood drip into a copy of the sprite's texture. Start clones the texture, rebuilds the
 * sprite on the clone and paints the first step; SetPixelArea then reschedules itself with Invoke,
 * stepping four rows down each time. Setting apply makes Update call Reset, which restarts the
 * drip with an 8-pixel brush.
 */
using UnityEngine;
using System.Collections.Generic;

public class BloodDrip : MonoBehaviour {
	
	public int x;
	public int y;
	public int areaSize = 3;
	public float invokeRepeat = 0.1f;
	public float bloodalphaSpeed = 0.01f;
	public bool apply;
	
	private Texture2D newtex;
	
	public Color Pixel2Set;
	
	public Vector2 sizeInfo;
	public int invokeCount;
	public float alpha;
	
	public int[,] pixelPos;
	public Color[,] pxPos;
	
	public List<int> posX;
	public List<int> posY;
	
	
	// Use this for initialization
	void Start () {			
		pxPos = new Color[100,100];
		posX = new List<int>(100);
		posY = new List<int>(100);
		
		SpriteRenderer spriteRend = GetComponent<SpriteRenderer>();
		Texture2D oldtex = spriteRend.sprite.texture;

		newtex = (Texture2D)Instantiate(oldtex);	
		newtex.SetPixels32(oldtex.GetPixels32());
		
		spriteRend.sprite = Sprite.Create(newtex, spriteRend.sprite.rect, new Vector2(0.5f, 0.07312093f));
		
		sizeInfo = new Vector2(newtex.width, newtex.height);	
		newtex.Apply();

		SetPixelArea();
	}
	
	// Update is called once per frame
	void Update () {		
		if(apply){
		Reset();
		}
	}
	
	void SetPixelArea(){	
		
		for(int i = 0; i < areaSize; i++){
			for(int j = 0; j < areaSize; j++){
				
				// Only non-transparent pixels get painted, so the drip follows the drawn shape;
				// Random.Range(0, 5) returns 0 to 4, giving bright red about one time in five.
				if(!IsEmpty(x + j, y + i)){
				
					if(Random.Range(0, 5) == 0)
						newtex.SetPixel(x + j, y + i, Color.red);
					else
						newtex.SetPixel(x + j, y + i, new Color(0.5f,0,0));		
												
					posX.Add(x + j);
					posY.Add(y + i);				
						
					newtex.Apply();
				}
				
				
			}		
			}
			
			// Integer Random.Range excludes its maximum, so from x = 10 the next column is 8, 9,
			// 10 or 11.
			x = Random.Range(x - 2, x + 2);
			
			y -= 4;
			invokeCount ++;
			// The counter rises before the check, so starting from zero 51 steps are painted
			// before the chain stops.
			if(invokeCount > 50)
				return;
		
		Invoke("SetPixelArea", invokeRepeat);
	}
			
	void Reset()
	{
		apply = false;		
		invokeCount = 0;		
		areaSize = 8;
		alpha = 0;
		
		// Cancelling the pending call first keeps two drip chains from running at once.
		CancelInvoke("SetPixelArea");
		SetPixelArea();
	}
	
	
	
	//Probably make us of the alpha channel to determine if it is empty or not
	bool IsEmpty(int px, int py)	{
		
		Pixel2Set = newtex.GetPixel(px, py);
		if(Pixel2Set.a == 0)
			return true;	
		
		return false;
	}
}
