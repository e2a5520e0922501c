/*
 * Runs the single-player series of enemies. Start fills the syllable and clip pools, records the
 * enemy index, shows the stored top score, names the first enemy and starts a polling loop. Every
 * 0.1 s, UpdateStatus checks whether the current enemy's animator is in the "smashed" state. When
 * it is, UpdateEnemy advances index, refreshes the counter and the top score, finds the next
 * "Player N" objects and hands the new enemy's Animator to duello. MatchBegin starts the enemy's
 * timed attack, and Attack taps for slot 1 unless canAttack is off.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class SinglePlayerMode : MonoBehaviour 
{
    public Duello duello;
    public GameObject currEnemy;
    public GameObject nextEnemy;
    /// <summary>
    /// index is the enemy currently being fought, starting at 1, so index - 1 is the number already
    /// beaten. It also sets the AI difficulty and picks the sound cues.
    /// </summary>
    public int index = 1;
    public Transform player;
    public Text name;
    public Text counterText;
    public Text topText;
    public bool canAttack = true;
    private List<string> firstNameSyllables;
    private List<string> animations;
    public Text[] GameOverPanel;

    void Start()
    {
		firstNameSyllables = new List<string>();
        animations = new List<string>();
		firstNameSyllables.Add("alp");
		firstNameSyllables.Add("ak");
		firstNameSyllables.Add("ay");
		firstNameSyllables.Add("boz");
		firstNameSyllables.Add("bey");
		firstNameSyllables.Add("bin");
		firstNameSyllables.Add("boy");
		firstNameSyllables.Add("cem");
		firstNameSyllables.Add("can");
		firstNameSyllables.Add("er");
		firstNameSyllables.Add("ger");
		firstNameSyllables.Add("gök");
		firstNameSyllables.Add("gün");
		firstNameSyllables.Add("gür");
		firstNameSyllables.Add("han");
		firstNameSyllables.Add("kurt");
		firstNameSyllables.Add("kut");
        firstNameSyllables.Add("kaya");
		firstNameSyllables.Add("nem");
		firstNameSyllables.Add("nur");
		firstNameSyllables.Add("ok");
		firstNameSyllables.Add("pek");
		firstNameSyllables.Add("shah");
		firstNameSyllables.Add("son");
		firstNameSyllables.Add("soy");
		firstNameSyllables.Add("sun");
		firstNameSyllables.Add("tek");
		firstNameSyllables.Add("tay");
		firstNameSyllables.Add("vur");

        animations.Add("hraaampf");
        animations.Add("round_win");
        animations.Add("eatapple");
        animations.Add("Idle");
        animations.Add("uwilldie");
        animations.Add("Hello");

        StaticHelper.enemyIndex = index;
        topText.text = "Top Score: " + TopScore.Top;
        NameUpdater();
        UpdateStatus();
    }

    private string CreateNewName()
    {
        string enemyName = string.Empty;
        // The int overload of Random.Range excludes its max, so a name has 2 or 3 syllables. For
        // example, "gök" + "han" becomes "Gökhan" once the first character is upper-cased.
        int patternSize = Random.Range(2, 4);
        for (int i = 0; i < patternSize; i++)
        {
            enemyName += firstNameSyllables[Random.Range(0, firstNameSyllables.Count)];
        }

        string firstChar = enemyName.Substring(0, 1);
        enemyName = enemyName.Remove(0, 1);
        firstChar = firstChar.ToUpper();
        enemyName = firstChar + enemyName;
        return enemyName;
    }

	private void NameUpdater ()
	{
        name.text = CreateNewName();
	}

    public void MatchBegin()
    {
        if (currEnemy == null)
            return;
        currEnemy.GetComponent<StupidAI>().SetDifficulty(index);
    }

    public void Attack()
    {
        if (!canAttack)
            return;
        duello.Tap(1);
    }

    public void PlayerComment()
    {
        // Both checks can pass together: at index 15 both sounds play.
        if (index % 3 == 0)
            AudioManager.GetInstance().Play("dieahah", 1f);
        if (index % 5 == 0)
            AudioManager.GetInstance().Play("evillaugh",1f);
    }

    private void UpdateEnemy()
    {
        index++;
        StaticHelper.enemyIndex = index;
        // The counter shows defeated enemies: after the first win index is 2 and the text reads
        // "1".
        counterText.text = string.Empty + (index - 1);
        counterText.transform.parent.GetComponent<Animator>().Play("SliceReturn");

        if(index > 33)
            print("U won yey");

        // IsTop compares against the stored top score.
        if (TopScore.IsTop(index))
        {
            TopScore.Top = index - 1;
            topText.text = "Top Score: " + TopScore.Top;
            topText.GetComponent<Animator>().Play("SliceReturn");
        }
        // Objects are looked up by name, so "Player " + index and the one after it must exist, or
        // the calls on nextEnemy and currEnemy throw.
        currEnemy = GameObject.Find("Player " + index);
        nextEnemy = GameObject.Find("Player " + (index + 1));
        nextEnemy.GetComponent<Animator>().Play(animations[Random.Range(0,animations.Count)]);
        duello.playerAnims[1] = currEnemy.GetComponent<Animator>();
        NameUpdater();
    }

    private void UpdateStatus()
    {
        if (currEnemy.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("smashed"))
        {
            UpdateEnemy();
        }
        // UpdateStatus re-invokes itself, so the check repeats for the component's lifetime.
        // currEnemy must already be assigned when Start first calls it.
        Invoke("UpdateStatus", 0.1f);
    }

    public void FillGameOverPanelWithInfo()
    {
        GameOverPanel[0].text = string.Empty+ (index - 1);
        GameOverPanel[1].text = string.Empty+ TopScore.Top;
        // Tap times come from the Duello on this same GameObject and are shown with three
        // decimals.
        GameOverPanel[2].text = string.Empty+ GetComponent<Duello>().playerTapTimeTracker[0].ToString("F3");
        GameOverPanel[3].text = string.Empty+ GetComponent<Duello>().playerTapTimeTracker[1].ToString("F3");               
    }
    
    /// <summary>
    /// F1 reloads the current scene, F8 zeroes the stored top score and F9 toggles whether Attack
    /// does anything.
    /// </summary>
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.F1))
        {
            Application.LoadLevel(Application.loadedLevel);
        }
        
        if (Input.GetKeyDown(KeyCode.F8))
        {
            TopScore.ClearTop();
        }

        if (Input.GetKeyDown(KeyCode.F9))
        {
            canAttack = !canAttack;
        }

    }
}
