/*
 * Level selection menu: the first child of each button named "1" to "10" is treated as a lock
 * overlay and hidden for unlocked levels, and the picked level is stored under "LevelID" before
 * OnSelect loads the gameplay scene.
 */
using UnityEngine;
using UnityEngine.UI;
public class LevelSelectionScene : MonoBehaviour {
	public GameObject loadImage;
	public GameObject lockImage;
	public GameObject okBtn;
	AudioSource audioSource;
	public AudioClip clickSound;

	void Start () {
		lockImage.SetActive (false);
		audioSource = Camera.main.gameObject.transform.GetComponent<AudioSource> ();
		SetDefaultLevel ();
		GameObject.FindGameObjectWithTag ("ads_obj").SendMessage("start_ad");
	}
	void showAd()
	{
		GameObject.FindGameObjectWithTag ("ads_obj").SendMessage("start_ad");
	}
	/// <summary>
	/// A missing "UnlockedLevel" key reads as 0 and is set to 1, opening the first level; the
	/// highest unlocked level is preselected and shown with its "_2" sprite.
	/// </summary>
	void SetDefaultLevel(){
		loadImage.SetActive (false);
		if (PlayerPrefs.GetInt("UnlockedLevel") == 0) {
			PlayerPrefs.SetInt ("UnlockedLevel", 1);
		}

		for (int i = 1; i <= PlayerPrefs.GetInt("UnlockedLevel"); i++) {
			GameObject.Find (i.ToString ()).transform.GetChild (0).gameObject.SetActive (false);
		}
		PlayerPrefs.SetInt ("LevelID", PlayerPrefs.GetInt("UnlockedLevel"));
	
		GameObject.Find (PlayerPrefs.GetInt("UnlockedLevel").ToString()).GetComponent<Image> ().sprite =	Resources.Load <Sprite> ("2D/LevelSelection/" + PlayerPrefs.GetInt("UnlockedLevel").ToString() + "_2");

	}

	/// <summary>
	/// Button names must parse as integers. A button whose lock child is active only opens the lock
	/// popup; otherwise its number becomes LevelID and it gets the "_2" sprite, while the other
	/// buttons from 1 to 10 get "_1".
	/// </summary>
	public void SelectLevel (Button button)
	{
		audioSource.PlayOneShot (clickSound);
		if (GameObject.Find (button.name).transform.GetChild (0).gameObject.activeSelf == false) {
			PlayerPrefs.SetInt ("LevelID", int.Parse (button.name));
			GameObject.Find (button.name).GetComponent<Image> ().sprite =	Resources.Load <Sprite> ("2D/LevelSelection/" + button.name + "_2");
			for (int i = 1; i <= 10; i++) {
				if (i != int.Parse(button.name)) {
					GameObject.Find (i.ToString ()).GetComponent<Image> ().sprite =Resources.Load<Sprite> ("2D/LevelSelection/" + i.ToString () + "_1");
				}
			}
		} else {
			lockImage.SetActive (true);
		}
	}




	public void OnBack(){
		audioSource.PlayOneShot (clickSound);
		Application.LoadLevel ("MainMenuScene");
	}

	public void okBtnOnClick (){
		audioSource.PlayOneShot (clickSound);
		lockImage.SetActive (false);
	}
	public void OnSelect(){
		audioSource.PlayOneShot (clickSound);
		loadImage.SetActive (true);
			Application.LoadLevel ("GamePlayOffroadTaxi");

		GameObject.FindGameObjectWithTag ("ads_obj").SendMessage("ShowAdmobInterstitial");
	}

	public void InGameIcon1(){
		audioSource.PlayOneShot (clickSound);
		AGameUtils.InGamePublicity1 ();
	}
	public void InGameIcon2(){
		audioSource.PlayOneShot (clickSound);
		AGameUtils.InGamePublicity2 ();
	}
	public void InGameIcon3(){
		audioSource.PlayOneShot (clickSound);
		AGameUtils.InGamePublicity3 ();
	}
}
