/*
 * Runs the menu buttons: opening store pages, quitting, turning sound on or off, and going between
 * the menu, time-selection and match scenes. Some scene changes first show an ad through the
 * shared AdsManager.instance. Sound choices are saved under "ToggleSounds", the key the
 * car-selection scripts read.
 */
using UnityEngine;

public class MenuScript : MonoBehaviour
{
	public GameObject loading;
	public GameObject SoundOFF;
	public GameObject SoundON;
	// Use this for initialization

	void Start ()
    {
        // Turns sound up here whatever was saved.
        AudioListener.volume = 1;
        AdsManager.instance.ShowBanner();
		Time.timeScale = 1;  
    }

	public void RateUS()
	{
		// The bundle identifier fills in this app's store page.
		Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.bundleIdentifier);
	}

	public void more()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
	}

	public void Exit()
	{
		Application.Quit();
	}
	/// <summary>
	/// The button shown while muted: pressing it unmutes, swaps the icons and saves 1.
	/// </summary>
	public void SoundOFfBtn()
	{
		SoundOFF.SetActive(false);
		SoundON.SetActive(true);
		AudioListener.volume = 1;
		PlayerPrefs.SetInt("ToggleSounds", 1);
	}

	/// <summary>
	/// Mutes, swaps the icons and saves 0, which the car-selection scenes read as muted.
	/// </summary>
	public void SoundOn()
	{
		SoundOFF.SetActive(true);
		SoundON.SetActive(false);
		AudioListener.volume = 0;
		PlayerPrefs.SetInt("ToggleSounds", 0);
	}

    public void StartMatch ()
    {
        Application.LoadLevel("Select_Team");
    }

    public void Play ()
    {
        AdsManager.instance.ShowAd();
        Application.LoadLevel("TimeSelection");
    }
    public void Back ()
    {
        AdsManager.instance.ShowUnityAd();
        Application.LoadLevel("MainMenu");
    }
    /// <summary>
    /// Shows the loading object and saves match-length option 1 under "Timer" before loading the
    /// match; the next two methods save 2 and 3.
    /// </summary>
    public void TimerPrefs1()
    {
        loading.SetActive(true);
        PlayerPrefs.SetInt("Timer", 1);
        Application.LoadLevel("Football_Match");
    }
    public void TimerPrefs2()
    {
		loading.SetActive(true);
        PlayerPrefs.SetInt("Timer", 2);
        Application.LoadLevel("Football_Match");
    }
    public void TimerPrefs3()
    {
		loading.SetActive(true);
        PlayerPrefs.SetInt("Timer", 3);
		Application.LoadLevel("Football_Match");
    }
    // Update is called once per frame
	void Update () {
	
	}
}
