/*
 * Opens the level-selection scene with chosen PlayerPrefs and checks which levels are locked,
 * which button is highlighted, what is stored as LevelID and what each button logs or loads. A
 * button is found by its level number used as the object name; its first child is the lock
 * overlay, and its sprite name ends in _2 when selected and _1 otherwise.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
	static Image ButtonImage (int level) { return GameObject.Find (level.ToString ()).GetComponent<Image> (); }
	static bool Locked (int level) { return GameObject.Find (level.ToString ()).transform.GetChild (0).gameObject.activeSelf; }

	[Fact]
	public void FirstRunOpensLevelOneOnly ()
	{
		Scenes.Open ("LevelSelection");
		Assert.Equal (1, PlayerPrefs.GetInt ("UnlockedLevel"));
		Assert.Equal (1, PlayerPrefs.GetInt ("LevelID"));
		Assert.False (Locked (1));
		Assert.True (Locked (2));
		Assert.Equal ("1_2", ButtonImage (1).sprite.name);
		Assert.Contains ("ads: banner", log.ToString ());
	}

	[Fact]
	public void UnlockedLevelsOpenAndTheHighestIsChosen ()
	{
		PlayerPrefs.SetInt ("UnlockedLevel", 3);
		Scenes.Open ("LevelSelection");
		Assert.All (new[] { 1, 2, 3 }, level => Assert.False (Locked (level)));
		Assert.True (Locked (4));
		// With three levels unlocked, the highest becomes LevelID and is highlighted.
		Assert.Equal (3, PlayerPrefs.GetInt ("LevelID"));
		Assert.Equal ("3_2", ButtonImage (3).sprite.name);
	}

	[Fact]
	public void ChoosingALevelAndALockedOne ()
	{
		PlayerPrefs.SetInt ("UnlockedLevel", 3);
		Scenes.Open ("LevelSelection");
		var menu = Scenes.Menu;
		menu.SelectLevel (GameObject.Find ("2").GetComponent<Button> ());
		Assert.Equal (2, PlayerPrefs.GetInt ("LevelID"));
		for (int level = 1; level <= 10; level++)
			Assert.Equal (level + (level == 2 ? "_2" : "_1"), ButtonImage (level).sprite.name);
		Assert.False (menu.lockImage.activeSelf);

		// Level 5 is locked: LevelID stays 2 and only the lock dialog opens, which okBtnOnClick
		// closes.
		menu.SelectLevel (GameObject.Find ("5").GetComponent<Button> ());
		Assert.Equal (2, PlayerPrefs.GetInt ("LevelID"));
		Assert.True (menu.lockImage.activeSelf);
		menu.okBtnOnClick ();
		Assert.False (menu.lockImage.activeSelf);
	}

	[Fact]
	public void SelectStartsTheGameAndBackGoesToTheMainMenu ()
	{
		PlayerPrefs.SetInt ("OffroadVehicleID", 1);
		Scenes.Open ("LevelSelection");
		// Select shows the loading image and an interstitial at once; the game scene opens on the
		// next frame.
		Scenes.Menu.OnSelect ();
		Assert.True (Scenes.Menu.loadImage.activeSelf);
		Assert.Contains ("ads: interstitial", log.ToString ());
		Host.Frame (0.02f);
		Assert.Equal ("GamePlayOffroadTaxi", Scenes.Current);

		Scenes.Open ("LevelSelection");
		Scenes.Menu.OnBack ();
		Host.Frame (0.02f);
		Assert.Equal ("MainMenuScene", Scenes.Current);
	}

	[Fact]
	public void PromotionIconsClickAndAskForTheirLinks ()
	{
		Scenes.Open ("LevelSelection");
		TakeLog ();
		Scenes.Menu.InGameIcon1 ();
		Scenes.Menu.InGameIcon2 ();
		Scenes.Menu.InGameIcon3 ();
		// Each log entry ends with a newline, so splitting leaves a trailing empty string.
		Assert.Equal (new[] {
			"sound: click", "store link: InGamePublicity1",
			"sound: click", "store link: InGamePublicity2",
			"sound: click", "store link: InGamePublicity3", "" }, TakeLog ().Split (System.Environment.NewLine));
	}

	[Fact]
	public void LoadingScreenSpinsThenLoadsTheGame ()
	{
		PlayerPrefs.SetInt ("LevelID", 1);
		PlayerPrefs.SetInt ("OffroadVehicleID", 1);
		var spinner = new GameObject ("Spinner").AddComponent<LoadingSpin> ();
		spinner.rotationDirection = new Vector3 (0, 0, -90);
		// With a z rotationDirection of -90, one second (50 frames) leaves z at -90; the game
		// scene loads between 1.9 and 2.1 s after the start.
		Run (1);
		Assert.Equal (-90, spinner.transform.eulerAngles.z, 3);
		Run (0.9f);
		Assert.Null (Scenes.Current);
		Run (0.2f);
		Assert.Equal ("GamePlayOffroadTaxi", Scenes.Current);
	}
}
