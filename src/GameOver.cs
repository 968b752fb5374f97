/*
 * Shows the end-of-level result screen and handles its buttons. On start it hides the loading
 * image, takes the main camera's AudioSource, then reads the PlayerPrefs string "GameOver" and
 * shows the matching dialog and sound. A level-complete result may also unlock the next level and,
 * every third completion, offer the rate-us dialog. The button handlers play a click, change
 * PlayerPrefs or scene, and ask the object tagged "ads_obj" to show an interstitial.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameOver : MonoBehaviour
{
	public GameObject restart2;
	public GameObject rateUsDialog;
	public GameObject timesUpDialog;
	public GameObject levelCompleteDialog;
	public GameObject gameoverDialog;

	public GameObject NextButton;
    public GameObject loadingImage;

	// Sound 
	public AudioClip clickSound;
	public AudioClip levelCompleteSound;
	public AudioClip timesUpSound;
	public AudioClip levelFailSound;
	
	AudioSource audiosource;


	// Use this for initialization
	void Start () 
	{
        loadingImage.gameObject.SetActive(false);

		// Must be set before GameStatus runs, because every result branch that plays a sound uses
		// it.
		audiosource = Camera.main.gameObject.transform.GetComponent<AudioSource>();

		GameStatus();
        GameObject.FindGameObjectWithTag("ads_obj").SendMessage("start_ad");
		
	}

	void showAd(){
		GameObject.FindGameObjectWithTag("ads_obj").SendMessage("start_ad");
	}
	void GameStatus()
	{
		Debug.Log(PlayerPrefs.GetString("GameOver"));

		// Checks run in order and the first substring match wins, so a string holding several
		// keywords only gets the first matching dialog.
		if(PlayerPrefs.GetString("GameOver").Contains("LevelComplete")){

            // Unlocks only when the finished level is the highest unlocked one, so replaying an
            // earlier level leaves progress unchanged; finishing level 4 with UnlockedLevel 4 sets
            // it to 5.
            if (PlayerPrefs.GetInt("LevelID") == PlayerPrefs.GetInt("UnlockedLevel"))
            {
                PlayerPrefs.SetInt("UnlockedLevel", PlayerPrefs.GetInt("UnlockedLevel") + 1);
            }



			audiosource.PlayOneShot(levelCompleteSound);
			
			levelCompleteDialog.SetActive(true);

            // Level 10 gets no Next button.
            if (PlayerPrefs.GetInt("LevelID") == 10)
            {
                NextButton.SetActive(false);
            }

            // Counts level completions; from 0 the counter goes 1, 2, 3, and at 3 CallRateUs may
            // run.
            if (PlayerPrefs.GetInt("CallRU") == 0)
            {
                PlayerPrefs.SetInt("CallRU", 1);
            }
            else
            {
                PlayerPrefs.SetInt("CallRU", PlayerPrefs.GetInt("CallRU") + 1);
            }

            if (PlayerPrefs.GetInt("CallRU") == 3)
            {
                CallRateUs();
            }
			
		}
		else if(PlayerPrefs.GetString("GameOver").Contains("Time'sUp")){
			
			audiosource.PlayOneShot(timesUpSound);
			
			timesUpDialog.SetActive(true);
		}
		else if(PlayerPrefs.GetString("GameOver").Contains("GameFail")){
			
			audiosource.PlayOneShot(levelFailSound);
			
			gameoverDialog.SetActive(true);
		}
		else if(PlayerPrefs.GetString("GameOver").Contains("Crashed")){

            // GameObject.Find only finds active objects, so "Tag", "Restart_1" and "Next" must be
            // active in the scene or these lines throw.
            GameObject.Find("Tag").GetComponent<UnityEngine.UI.Image>().sprite = Resources.Load<Sprite>("2D/GameOver/Crashed");
            GameObject.Find("Restart_1").SetActive(false);
            GameObject.Find("Next").SetActive(false);

			restart2.SetActive(true);
			
		}
		else if(PlayerPrefs.GetString("GameOver").Contains("Violation1")){

            GameObject.Find("Tag").GetComponent<UnityEngine.UI.Image>().sprite = Resources.Load<Sprite>("2D/GameOver/Violation1");

            GameObject.Find("Restart_1").SetActive(false);
            GameObject.Find("Next").SetActive(false);
            restart2.SetActive(true);
			
		}
		else if(PlayerPrefs.GetString("GameOver").Contains("Violation2")){

            GameObject.Find("Tag").GetComponent<UnityEngine.UI.Image>().sprite = Resources.Load<Sprite>("2D/GameOver/Violation2");

            GameObject.Find("Restart_1").SetActive(false);
            GameObject.Find("Next").SetActive(false);
            restart2.SetActive(true);
			
		}
	}
	
	
	public void OnMainMenueBtnClick(){

		audiosource.PlayOneShot(clickSound);

		SceneManager.LoadScene("MainMenuScene");

		GameObject.FindGameObjectWithTag("ads_obj").SendMessage("ShowAdmobInterstitial");
	}
	
	
	public void OnRestartBtnClick(){

		audiosource.PlayOneShot(clickSound);
		
		// Loads the scene one build index below the current one, not the current scene.
		Application.LoadLevel(Application.loadedLevel-1);

		GameObject.FindGameObjectWithTag("ads_obj").SendMessage("ShowAdmobInterstitial");
	}
	
	
	public void OnNextBtnClick(){

		audiosource.PlayOneShot(clickSound);
		
		// Raises LevelID before loading, so the loaded scene reads the next level number.
		PlayerPrefs.SetInt("LevelID",PlayerPrefs.GetInt("LevelID") +1);

        loadingImage.gameObject.SetActive(true);
	
		Application.LoadLevel( Application.loadedLevel-1);

		GameObject.FindGameObjectWithTag("ads_obj").SendMessage("ShowAdmobInterstitial");

	}
	public void OnFeedback(){

		audiosource.PlayOneShot(clickSound);
	
		rateUsDialog.SetActive(false);
	}
	
	public void OnReview(){
		
		audiosource.PlayOneShot(clickSound);

		// A stored 1 keeps CallRateUs from ever showing the dialog again.
		PlayerPrefs.SetInt("RateUs",1);
		
		rateUsDialog.SetActive(false);
		
		AGameUtils.rateUsLink();
	}
	
	public void OnCross(){

		audiosource.PlayOneShot(clickSound);
		
		rateUsDialog.SetActive(false);
	}

    void CallRateUs()
    {
        // The counter resets only when the dialog is shown; while RateUs is 1 it keeps counting
        // past 3, and the check at 3 never matches again.
        if (PlayerPrefs.GetInt("RateUs") == 0)
        {
            rateUsDialog.SetActive(true);
            PlayerPrefs.SetInt("CallRU", 0);
        }
    }
}
