using UnityEngine;

public  class StaticHelper : MonoBehaviour 
{
    public static int rounds = 1;
    /// <summary>
    /// Instance wrapper so the static round count can be set from the editor or UnityEvents.
    /// </summary>
    public int Rounds
    {
        get
        {
            return rounds;
        }
        set
        {
            rounds = value;
        }
    }
    public static bool isPlayerDead = false;
    
    /// <summary>
    /// Whether the single player intro has already been shown
    /// </summary>
    public static bool hasShownSinglePlayerIntro = true;
    
    /// <summary>
    /// Index for single player enemies
    /// </summary>
    public static int enemyIndex = 1;

    //(SinglePlayer) checks the round tracker limit
    public static bool GameEndCondition()
    {
        // The game ends as soon as either player's win count equals the round limit.
        if (currentRounds[0] == rounds || currentRounds[1] == rounds)
        {
            return true; 
        }
        return false;
    }

    /// <summary>
    /// (SinglePlayer) Resets the tracker
    /// </summary>
    public static void ClearAll()
    {
        for (int i = 0; i <= 1; i++)
        {
            currentRounds[i] = 0;
            avgTapTime[i] = 0;
        }
    }

    /// <summary>
    /// Adds a tap time to a player's average tap time
    /// <para>INPUT: float value - the new time to add, int player - the index of the player to 
    /// edit the data to </para>
    /// <para> RETURNS: the updated average of that player </para>
    /// </summary>
    public static float CalculateAVG(float value, int player)
    {
        avgTapTime[player] = avgTapTime[player] * (currentRounds[player] > 0 ? currentRounds[player] - 1 : 0) + value;
        if (currentRounds[player] == 0)
        {
            currentRounds[player]++;
        }
        // The stored mean of the earlier wins is weighted back into a sum before dividing.
        avgTapTime[player] /= (currentRounds[player]);
        return avgTapTime[player];
    }
    //Used to keep track of round wins
    public static int[] currentRounds = new int[2];

    //Tracks the Average reaction time of the player
    public static float[] avgTapTime = new float[2];
}
