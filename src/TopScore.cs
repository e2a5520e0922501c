/*
 * Keeps the best score in PlayerPrefs under ".top". Every read of Top reloads it, creating the key
 * as 0 if it is absent. The setter writes straight through.
 */
using UnityEngine;

public class TopScore : MonoBehaviour 
{
    private static int top;

    
    public static int Top
    {
        get { return top = LoadScore(); }
        set 
        { 
            top = value;
            PlayerPrefs.SetInt(".top", top); 
        }
    }

    public static int LoadScore()
    {
        if(PlayerPrefs.HasKey(".top") == false)
            PlayerPrefs.SetInt(".top",0);
        return PlayerPrefs.GetInt(".top", 0);
    }

    public static bool IsTop(int val)
    {
        if (val > Top)
        {
            return true;
        }
        return false;
    }

    public static void ClearTop()
    {
        PlayerPrefs.SetInt(".top", 0);
    }
}
