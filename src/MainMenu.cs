/*
 * Drives the main menu scene. Start seeds default PlayerPrefs values and shows only the main
 * panel. Update animates the backdrop and maps the Escape key onto the same panel switches that
 * the buttons use. The public handlers are wired to UI buttons; each one changes which panels are
 * active, plays the click clip and asks the AdsManager singleton to show or remove ads. The chosen
 * level is saved to PlayerPrefs before its gameplay scene loads, so that scene can read it.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour
{

    public GameObject	MainMenuPanel;
	public GameObject	LevelsPanel;
    public GameObject   LevelsPanel_1;
    public GameObject	ExitPanel;
	public GameObject	LoadingPanel;
	public GameObject	SoundButton;
    public GameObject RotImage;
	public Sprite		SoundOnSprite;
	public Sprite		SoundOffSprite;
	public AudioClip	impact;
    public GameObject removeadsss;

	/// <summary>
	/// Taken from this GameObject in Start and used by every handler to play the click, so the
	/// object needs an AudioSource component.
	/// </summary>
	private AudioSource	audioSource;

    /// <summary>
    /// Highest level number the level loops handle; each level from 2 up to this value gets its own
    /// PlayerPrefs key.
    /// </summary>
    public int levelsCount;
	void Start()
	{
		// Restores normal time, so the Time-based animation in Update runs even if an earlier
		// scene changed the scale.
		Time.timeScale 	= 1;
		audioSource 	= GetComponent<AudioSource> ();
		MainMenuPanel.SetActive(true);
		LevelsPanel.SetActive(false);
        LevelsPanel_1.SetActive(false);
        ExitPanel.SetActive(false);
		LoadingPanel.SetActive(false);
		
		if(!PlayerPrefs.HasKey("Sound"))
			PlayerPrefs.SetInt("Sound",1);
		if(!PlayerPrefs.HasKey("Removeads"))
			PlayerPrefs.SetInt("Removeads",0);
		if(!PlayerPrefs.HasKey("CurrentMission"))
			PlayerPrefs.SetInt("CurrentMission",1);

        if(!PlayerPrefs.HasKey("Socres"))
        PlayerPrefs.SetInt("Socres", 0);

        if (!PlayerPrefs.HasKey("RevVideo"))
            PlayerPrefs.SetInt("RevVideo",1);

        // Writes 1 only for keys that are absent, so saved values survive. With levelsCount 5 this
        // covers Level_2 to Level_5; level 1 never gets a key.
        for (int i = 2; i <= levelsCount; i++)
        {
            if (!PlayerPrefs.HasKey("Level_" + i))
                PlayerPrefs.SetInt("Level_" + i, 1);
        }

        // The child index equals the level number, so LevelsPanel_1 needs at least levelsCount + 1
        // children. A value of 1 shows the first grandchild, 2 hides it, and any other value
        // leaves it as authored.
        for (int i = 2; i <= levelsCount; i++)
        {
            if (PlayerPrefs.GetInt("Level_" + i) == 1)
            {
                LevelsPanel_1.transform.GetChild(i).GetChild(0).gameObject.SetActive(true);
            }
            if (PlayerPrefs.GetInt("Level_" + i) == 2)
            {
                LevelsPanel_1.transform.GetChild(i).GetChild(0).gameObject.SetActive(false);
            }
        }


        AdsManager.Instance.ShowBannerAtTop();



        // Only 0 counts as muted; any other stored value sets the on sprite and unpauses audio.
        if (PlayerPrefs.GetInt ("Sound") == 0) {
			SoundButton.GetComponent<Image> ().sprite = SoundOffSprite;
			AudioListener.pause = true;
		} 
		else {
			SoundButton.GetComponent<Image> ().sprite = SoundOnSprite;
			AudioListener.pause = false;
		}
	}

    void Update()
    {
        // Skybox rotation grows by 0.1 for each second of play time, so it reaches 6 after one
        // minute.
        RenderSettings.skybox.SetFloat("_Rotation", Time.time * .1f);
        // Adds 9 degrees each frame, so the speed follows the frame rate: 540 degrees per second
        // at 60 fps.
        RotImage.transform.eulerAngles = new Vector3(0, 0, RotImage.transform.eulerAngles.z + 9);
       
        // Checked every frame, so setting Removeads to 1 elsewhere hides the object without
        // reloading the scene.
        if (PlayerPrefs.GetInt("Removeads") == 1)
        {
            removeadsss.SetActive(false);
        }
        // Escape closes the exit panel if it is open, otherwise leaves the level list, otherwise
        // opens the exit panel; it never quits directly.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (ExitPanel.activeSelf)
            {
                MainMenuPanel.SetActive(true);
                LevelsPanel.SetActive(false);
                LevelsPanel_1.SetActive(false);
                ExitPanel.SetActive(false);
                AdsManager.Instance.Nativealargedestroy();
            }

            else if (LevelsPanel.activeSelf)
            {
                Back();
            }
            else

                Exit();
        }
    }

	public void Play()
	{
        audioSource.PlayOneShot(impact, 0.7F);
		MainMenuPanel.SetActive(false);
		LevelsPanel.SetActive(true);
        LevelsPanel_1.SetActive(true);
        ExitPanel.SetActive(false);

        AdsManager.Instance.ShowInterstitial();
        AdsManager.Instance.nativeaddLarge();
    }
	/// <summary>
	/// Also called from Update when Escape is pressed while the level list is shown.
	/// </summary>
	public void Back()
	{
		MainMenuPanel.SetActive(true);
		LevelsPanel.SetActive(false);
        LevelsPanel_1.SetActive(false);
        ExitPanel.SetActive(false);
        AdsManager.Instance.Nativealargedestroy();
        AdsManager.Instance.newbackpress();
    }
	public void Exit()
	{
        audioSource.PlayOneShot(impact, 0.7F);
		MainMenuPanel.SetActive(false);
		LevelsPanel.SetActive(false);
        LevelsPanel_1.SetActive(false);
        ExitPanel.SetActive(true);
        AdsManager.Instance.nativeaddLarge();
        AdsManager.Instance.newlevelquit();
    }
    
    public void Yes()
    {
        audioSource.PlayOneShot(impact, 0.7F);
        // Application.Quit has no effect when running in the Unity editor.
        Application.Quit();
    }

    public void No()
    {
        audioSource.PlayOneShot(impact, 0.7F);
        MainMenuPanel.SetActive(true);
        LevelsPanel.SetActive(false);
        LevelsPanel_1.SetActive(false);
        ExitPanel.SetActive(false);
        AdsManager.Instance.Nativealargedestroy();
    }
    public void Sound()
	{
		// Flips between 1 and 0; any stored value other than 1 is treated as off and switched on.
		if (PlayerPrefs.GetInt ("Sound") == 1) {
			SoundButton.GetComponent<Image> ().sprite = SoundOffSprite;
			AudioListener.pause = true;
			PlayerPrefs.SetInt ("Sound", 0);
		} else {
			SoundButton.GetComponent<Image> ().sprite = SoundOnSprite;
			AudioListener.pause = false;
			PlayerPrefs.SetInt ("Sound", 1);
		}
        audioSource.PlayOneShot(impact, 0.7F);
    }

    public void Levels(int level)
	{
        AdsManager.Instance.Nativealargedestroy();
        AdsManager.Instance.HideBanner();
        audioSource.PlayOneShot(impact, 0.7F);
		LoadingPanel.SetActive(true);
		LevelsPanel.SetActive(false);
        LevelsPanel_1.SetActive(false);
        // Saved before loading so the gameplay scene can read the chosen level; for example, level
        // 3 loads the scene named GamePlay3.
        PlayerPrefs.SetInt ("CurrentMission", level);
		Application.LoadLevel ("GamePlay"+level);
	}

	public void Share()
    {
        audioSource.PlayOneShot(impact, 0.7F);

        string message = "Real Tractor Farming Drive 3D : ";
        string link = "https://play.google.com/store/apps/details?id=com.example.app";

        // Builds an Android share intent with the message as its subject and the store link as its
        // text, then starts it from Unity's current activity; these Java calls work only on
        // Android.
        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");

        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");

        intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));

        intentObject.Call<AndroidJavaObject>("setType", "text/plain");

        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), message);

        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), link);

        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");

        AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");

        currentActivity.Call("startActivity", intentObject);
    }
    public void More()
    {
        audioSource.PlayOneShot(impact, 0.7F); 
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");

    }

	public void RateUs()
    {
        audioSource.PlayOneShot(impact, 0.7F);
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.app");
    }

    public void icon1()
    {
        audioSource.PlayOneShot(impact, 0.7F);
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.otherapp1");
    }
    public void icon2()
    {
        audioSource.PlayOneShot(impact, 0.7F);
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.otherapp2");
    }

}
