/*
 * Drives the in-game HUD: pause, help and menu dialogs, the horn, and the highlight for the active
 * steering mode. Pausing and the help dialog stop or slow the game through the global
 * Time.timeScale, and every way out of them sets it back to 1. Start and Update both read the
 * RCC_Settings steering flags and keep exactly one of three controller indicators active.
 */
using UnityEngine;


public class GameUIController : MonoBehaviour
{

	public	GameObject	pauseGameDialogueBg;
	public	GameObject	gameObjectiveDialog;
	public	GameObject	okBtn;
	public	GameObject	playContinueBtn;
	public	GameObject	button_controller_pressed;
	public	GameObject	tilt_controller_pressed;
	public	GameObject	steering_controller_pressed;

	public AudioClip		clickSound;
	public AudioClip		hornSound;
	
	public AudioSource 		audiosource;

	// Use this for initialization
	void Start ()
	{

		gameObjectiveDialog.SetActive(false);

		okBtn.SetActive(false);

		pauseGameDialogueBg.SetActive(false); // dialogue Pause

		// Time.timeScale persists across scene loads, so a scene entered while paused would
		// otherwise start frozen.
		if(Time.timeScale == 0){

			Time.timeScale = 1; 
		}

		// If both flags are true, the accelerometer takes priority; with neither set, the button
		// controller is highlighted.
		if (RCC_Settings.Instance.useAccelerometerForSteering) {
			button_controller_pressed.SetActive(false);
			tilt_controller_pressed.SetActive(true);
			steering_controller_pressed.SetActive(false);
		} else if (RCC_Settings.Instance.useSteeringWheelForSteering) {
			button_controller_pressed.SetActive(false);
			tilt_controller_pressed.SetActive(false);
			steering_controller_pressed.SetActive(true);
		} else if (!RCC_Settings.Instance.useAccelerometerForSteering && !RCC_Settings.Instance.useSteeringWheelForSteering) {
			button_controller_pressed.SetActive(true);
			tilt_controller_pressed.SetActive(false);
			steering_controller_pressed.SetActive(false);
		}



		

	}
	
	// Update is called once per frame
	void Update ()
	{
		
		// Repeated every frame so the highlight follows steering settings changed while playing.
		if (RCC_Settings.Instance.useAccelerometerForSteering) {
			button_controller_pressed.SetActive(false);
			tilt_controller_pressed.SetActive(true);
			steering_controller_pressed.SetActive(false);
		} else if (RCC_Settings.Instance.useSteeringWheelForSteering) {
			button_controller_pressed.SetActive(false);
			tilt_controller_pressed.SetActive(false);
			steering_controller_pressed.SetActive(true);
		} else if (!RCC_Settings.Instance.useAccelerometerForSteering && !RCC_Settings.Instance.useSteeringWheelForSteering) {
			button_controller_pressed.SetActive(true);
			tilt_controller_pressed.SetActive(false);
			steering_controller_pressed.SetActive(false);
		}
	}
	
	public void HornSound(){

		audiosource.PlayOneShot(hornSound);
	}

	public	void puaseBtnOnClick()
	{

		audiosource.PlayOneShot(clickSound);

		pauseGameDialogueBg.SetActive(true);
	
		// Uses a very small scale instead of 0, so game time still advances slightly: one real
		// second passes 0.001 seconds of game time.
		Time.timeScale = 0.001f; 

        GameObject.FindGameObjectWithTag("ads_obj").SendMessage("start_ad");
		
	}
	
	public	void resumeBtnOnClick()
	{
		audiosource.PlayOneShot(clickSound);

		pauseGameDialogueBg.SetActive(false);
	
		Time.timeScale = 1; 
	}
	
	public	void restartBtnOnClick()
	{
		audiosource.PlayOneShot(clickSound);

		pauseGameDialogueBg.SetActive(false);
	
		Time.timeScale = 1; 
	
		// Reloads the current build index, clearing the pause first so the new scene runs at
		// normal speed.
		Application.LoadLevel(Application.loadedLevel);

		GameObject.FindGameObjectWithTag("ads_obj").SendMessage("ShowAdmobInterstitial");
	}
	
	public	void mainMenuBtnOnClick()
	{
		audiosource.PlayOneShot(clickSound);
	
	
		Time.timeScale = 1; 
	
		Application.LoadLevel("MainMenuScene");


        GameObject.FindGameObjectWithTag("ads_obj").SendMessage("ShowAdmobInterstitial");
	}
	
	public	void helpBtnOnClick()
	{
		audiosource.PlayOneShot(clickSound);
	
		gameObjectiveDialog.SetActive(true);
		
		okBtn.SetActive(true);
	
		// Hides the continue button so the OK button is the only way out of the help view.
		playContinueBtn.SetActive(false);
	
		// Unlike pause, help freezes game time entirely.
		Time.timeScale = 0; 
	}
	
	public	void playBtnContinueOnCliCk()
	{
		audiosource.PlayOneShot(clickSound);
	
		Time.timeScale = 1; 
	
	
		gameObjectiveDialog.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Closes the help view opened by helpBtnOnClick, also hiding the OK button that
	/// playBtnContinueOnCliCk leaves shown.
	/// </summary>
	public	void OkBtnOnClickToHideHelpDialgue()
	{
		audiosource.PlayOneShot(clickSound);
	
		okBtn.SetActive(false);
		
		gameObjectiveDialog.gameObject.SetActive(false);
	
		Time.timeScale = 1; 
	
	
	}
}
