/*
 * Drives the main menu. On start it plays one of two music objects, offers unclaimed bonuses,
 * picks which panels to show and seeds default PlayerPrefs on a first run. TimerGo repeats every
 * 0.05 seconds but only counts once LoadLevel sets StartTimer. LoadLevel shows a random loading
 * screen, and a few ticks later TimerGo calls it again with the stored "Mode", which loads scene
 * 1. Bonus and Sbros change saved money, flags and upgrade levels.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;

public class MenuStartScript : MonoBehaviour
{
    public GameObject StartPanel;
    public GameObject PanelOn1;
    public GameObject PanelOn2;
    public GameObject PanelOff1;
    public GameObject PanelOff2;
    public GameObject DistanceRecord;
    public GameObject DeepRecord;
    public GameObject Bonus1;
    public GameObject Bonus2;
    public GameObject Bonus3;
    public GameObject HeyPanel;

    public GameObject Music1;
    public GameObject Music2;

    public GameObject Load;
    public GameObject Load1;
    public GameObject Load2;
    public GameObject Load3;
    public GameObject Load4;
    public GameObject Load5;
    public GameObject Load6;
    public GameObject Load7;
    public GameObject Load8;
    public GameObject Load9;
    public GameObject Load10;
    public GameObject Load11;
    public GameObject Load12;
    public GameObject Load13;
    /// <summary>
    /// Counts 0.05-second ticks after StartTimer is set. LoadLevel uses 0 to show the loading
    /// screen and a value above 3 to load the scene.
    /// </summary>
    public int Timer;
    bool StartTimer;

    void Start()
    {
        // Random.Range with ints excludes the upper bound, so rand is 0 or 1 and each music object
        // has an even chance.
        int rand = Random.Range(0, 2);
        if(rand == 0) Music1.SetActive(true);
        else Music2.SetActive(true);

        // A bonus object appears once "PlaingGame" passes 5, 10 or 15, and it keeps appearing
        // until Bonus sets its flag to 1.
        if(PlayerPrefs.GetInt("PlaingGame") > 5 && PlayerPrefs.GetInt("Bonus1") == 0) Bonus1.SetActive(true);
        if(PlayerPrefs.GetInt("PlaingGame") > 10 && PlayerPrefs.GetInt("Bonus2") == 0) Bonus2.SetActive(true);
        if(PlayerPrefs.GetInt("PlaingGame") > 15 && PlayerPrefs.GetInt("Bonus3") == 0) Bonus3.SetActive(true);
        InvokeRepeating("TimerGo", 0, 0.05f);
        Timer = 0;
        // "Angar" is cleared as soon as it is read, so only this visit opens PanelOff1 instead of
        // the start panels.
        if (PlayerPrefs.GetInt("Angar") == 1)
        {
            PlayerPrefs.SetInt("Angar", 0);
            StartPanel.SetActive(false);
            PanelOn1.SetActive(false);
            PanelOn2.SetActive(false);
            PanelOff1.SetActive(true);
            PanelOff2.SetActive(false);
        }
        else
        {
            PanelOff2.SetActive(false);
            PanelOn1.SetActive(true);
            PanelOn2.SetActive(true);
            PanelOff1.SetActive(false);
            // Runs only while "EverPlayed4" is not 1 and then sets it, so these defaults are
            // written once. Sbros writes "EverPlayed" and leaves this key as it is.
            if (PlayerPrefs.GetInt("EverPlayed4") != 1)
            {
                PlayerPrefs.SetInt("Ads", 1);
                PlayerPrefs.SetInt("Music", 1);
                PlayerPrefs.SetInt("Sound", 1);
                HeyPanel.SetActive(true);
                PlayerPrefs.SetInt("Bonus1", 0);
                PlayerPrefs.SetInt("Bonus2", 0);
                PlayerPrefs.SetInt("Bonus3", 0);
                PlayerPrefs.SetInt("PlaingGame", 0);
                PlayerPrefs.SetInt("DistanceRecord", 0);
                PlayerPrefs.SetInt("DeepRecord", 0);
                PlayerPrefs.SetInt("Money", 0);
                PlayerPrefs.SetInt("EverPlayed4", 1);

                PlayerPrefs.SetInt("Power", 1);
                PlayerPrefs.SetInt("Engine", 1);
                PlayerPrefs.SetInt("Regenerat", 0);
                PlayerPrefs.SetInt("Fuel", 1);
                PlayerPrefs.SetInt("Air", 1);
                PlayerPrefs.SetInt("Battery", 1);
                PlayerPrefs.SetInt("Sonar", 0);
                PlayerPrefs.SetInt("Korpus", 1);
                PlayerPrefs.SetInt("Pump", 0);
                PlayerPrefs.SetInt("Repair", 0);
            }
        }
        DistanceRecord.GetComponent<Text>().text = PlayerPrefs.GetInt("DistanceRecord").ToString();
        DeepRecord.GetComponent<Text>().text = PlayerPrefs.GetInt("DeepRecord").ToString();
    }
    public void Bonus(int num)
    {
        if (num == 1)
        {
            // Adds 300, 250 or 300 money for bonus 1, 2 or 3 and marks that bonus claimed; any
            // other num changes nothing.
            PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + 300);
            PlayerPrefs.SetInt("Bonus1", 1);
        }
        if (num == 2)
        {
            PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + 250);
            PlayerPrefs.SetInt("Bonus2", 1);
        }
        if (num == 3)
        {
            PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + 300);
            PlayerPrefs.SetInt("Bonus3", 1);
        }
    }
    public void Sbros()
    {
        PlayerPrefs.SetInt("Ads", 1);
        PlayerPrefs.SetInt("Music", 1);
        PlayerPrefs.SetInt("Sound", 1);
        // The keys below are still written in this same call after the scene load is requested.
        // Money becomes 999990 and the upgrades get the same levels the first-run block sets.
        SceneManager.LoadSceneAsync(0);

        PlayerPrefs.SetInt("Bonus1", 0);
        PlayerPrefs.SetInt("Bonus2", 0);
        PlayerPrefs.SetInt("Bonus3", 0);
        PlayerPrefs.SetInt("PlaingGame", 0);
        PlayerPrefs.SetInt("DistanceRecord", 0);
        PlayerPrefs.SetInt("DeepRecord", 0);
        PlayerPrefs.SetInt("Money", 999990);
        PlayerPrefs.SetInt("EverPlayed", 1);

        PlayerPrefs.SetInt("Power", 1);
        PlayerPrefs.SetInt("Engine", 1);
        PlayerPrefs.SetInt("Regenerat", 0);
        PlayerPrefs.SetInt("Fuel", 1);
        PlayerPrefs.SetInt("Air", 1);
        PlayerPrefs.SetInt("Battery", 1);
        PlayerPrefs.SetInt("Sonar", 0);
        PlayerPrefs.SetInt("Korpus", 1);
        PlayerPrefs.SetInt("Pump", 0);
        PlayerPrefs.SetInt("Repair", 0);
    }


    public void Loading()
    {
        Load.SetActive(true);
        // The int upper bound is exclusive, so rand is 1 to 13 and exactly one of Load1 to Load13
        // is shown.
        int rand = Random.Range(1, 14);
        if(rand==1) Load1.SetActive(true);
        if (rand == 2) Load2.SetActive(true);
        if (rand == 3) Load3.SetActive(true);
        if (rand == 4) Load4.SetActive(true);
        if (rand == 5) Load5.SetActive(true);
        if (rand == 6) Load6.SetActive(true);
        if (rand == 7) Load7.SetActive(true);
        if (rand == 8) Load8.SetActive(true);
        if (rand == 9) Load9.SetActive(true);
        if (rand == 10) Load10.SetActive(true);
        if (rand == 11) Load11.SetActive(true);
        if (rand == 12) Load12.SetActive(true);
        if (rand == 13) Load13.SetActive(true);
    }
    
    public void TimerGo()
    {
        if (StartTimer == true)
        {
            Timer++;
        }
        // Timer passes 3 on the fourth tick after LoadLevel starts it. TimerGo then hands back the
        // mode that LoadLevel stored.
        if (Timer > 3)
        {
            LoadLevel(PlayerPrefs.GetInt("Mode"));
        }
    }

    /// <summary>
    /// The first call stores mode, starts the timer and shows the loading screen. A later call from
    /// TimerGo finds Timer above 3 and loads the scene.
    /// </summary>
    public void LoadLevel(int mode)
    {
        PlayerPrefs.SetInt("Mode", mode);
        Debug.Log(mode);
        StartTimer = true;
        if (Timer == 0)
        {
            Loading();
        }
        if (Timer > 3)
        {
            // timeScale persists across scene loads, so it is set back to 1 before scene 1 opens.
            Time.timeScale = 1;
            SceneManager.LoadScene(1);
        }

    }
}
