/*
 * Opens the result scene with a given GameOver string, level and unlocked count, then checks
 * unlocking, which dialogs and buttons show, the sounds and ads logged, and what each button loads
 * or stores.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ResultTests : GameTest
{
	/// <summary>
	/// Every call reopens GameOverScene, so afterwards Scenes.Result refers to a fresh instance.
	/// </summary>
	static void Finish (string result, int level, int unlocked)
	{
		PlayerPrefs.SetString ("GameOver", result);
		PlayerPrefs.SetInt ("LevelID", level);
		PlayerPrefs.SetInt ("UnlockedLevel", unlocked);
		Scenes.Open ("GameOverScene");
	}

	[Fact]
	public void CompletingTheHighestLevelUnlocksTheNext ()
	{
		// Level 3 equals the unlocked count of 3, so the count rises to 4; finishing level 2 with
		// 3 unlocked leaves it as it is.
		Finish ("LevelComplete", 3, 3);
		Assert.Equal (4, PlayerPrefs.GetInt ("UnlockedLevel"));
		Assert.True (Scenes.Result.levelCompleteDialog.activeSelf);
		Assert.True (Scenes.Result.NextButton.activeSelf);
		Assert.False (Scenes.Result.rateUsDialog.activeSelf);
		Assert.Contains ("sound: levelComplete", log.ToString ());
		Assert.Contains ("ads: banner", log.ToString ());
	}

	[Fact]
	public void CompletingAnOlderLevelUnlocksNothing ()
	{
		Finish ("LevelComplete", 2, 3);
		Assert.Equal (3, PlayerPrefs.GetInt ("UnlockedLevel"));
	}

	[Fact]
	public void LevelTenHasNoNext ()
	{
		Finish ("LevelComplete", 10, 10);
		Assert.False (Scenes.Result.NextButton.activeSelf);
	}

	[Fact]
	public void RateUsComesOnEveryThirdWinUntilReviewed ()
	{
		var shown = new List<bool> ();
		// Nine wins in a row: the dialog shows on the third and sixth, with the count carrying
		// across reopened scenes, and a review on the sixth keeps it hidden on the ninth.
		for (int win = 1; win <= 9; win++) {
			Finish ("LevelComplete", 1, 5);
			shown.Add (Scenes.Result.rateUsDialog.activeSelf);
			if (win == 6) Scenes.Result.OnReview ();
		}
		Assert.Equal (new[] { false, false, true, false, false, true, false, false, false }, shown);
	}

	[Fact]
	public void TimesUpAndGameFailShowTheirDialogs ()
	{
		Finish ("Time'sUp", 1, 1);
		Assert.True (Scenes.Result.timesUpDialog.activeSelf);
		Assert.False (Scenes.Result.levelCompleteDialog.activeSelf);
		Assert.Contains ("sound: timesUp", TakeLog ());
		Finish ("GameFail", 1, 1);
		Assert.True (Scenes.Result.gameoverDialog.activeSelf);
		Assert.Contains ("sound: levelFail", TakeLog ());
	}

	[Theory]
	[InlineData ("Crashed")]
	[InlineData ("Violation1")]
	[InlineData ("Violation2")]
	public void FaultsShowTheirTagAndOnlyTheSecondRestart (string result)
	{
		// Each fault sets the Tag image's sprite to the result name, removes Restart_1 and shows
		// only restart2, with no Next.
		Finish (result, 1, 1);
		Assert.Equal (result, GameObject.Find ("Tag").GetComponent<Image> ().sprite.name);
		Assert.Null (GameObject.Find ("Restart_1"));
		Assert.False (Scenes.Result.NextButton.activeSelf);
		Assert.True (Scenes.Result.restart2.activeSelf);
	}

	[Fact]
	public void ResultButtons ()
	{
		PlayerPrefs.SetInt ("OffroadVehicleID", 1);
		Finish ("LevelComplete", 1, 1);
		// Next after level 1 shows the loading image and opens the game on the next frame with
		// LevelID 2; restart keeps LevelID 1.
		Scenes.Result.OnNextBtnClick ();
		Assert.True (Scenes.Result.loadingImage.activeSelf);
		Host.Frame (0.02f);
		Assert.Equal ("GamePlayOffroadTaxi", Scenes.Current);
		Assert.Equal (2, PlayerPrefs.GetInt ("LevelID"));

		Finish ("GameFail", 1, 2);
		Scenes.Result.OnRestartBtnClick ();
		Host.Frame (0.02f);
		Assert.Equal ("GamePlayOffroadTaxi", Scenes.Current);
		Assert.Equal (1, PlayerPrefs.GetInt ("LevelID"));

		Finish ("GameFail", 1, 2);
		Scenes.Result.OnMainMenueBtnClick ();
		Host.Frame (0.02f);
		Assert.Equal ("MainMenuScene", Scenes.Current);

		Finish ("GameFail", 1, 2);
		// The dialog is forced open before each of its three buttons; only OnReview stores RateUs
		// as 1 and asks for the rateUsLink store link.
		var rateUs = Scenes.Result.rateUsDialog;
		rateUs.SetActive (true);
		Scenes.Result.OnFeedback ();
		Assert.False (rateUs.activeSelf);
		rateUs.SetActive (true);
		Scenes.Result.OnCross ();
		Assert.False (rateUs.activeSelf);
		rateUs.SetActive (true);
		TakeLog ();
		Scenes.Result.OnReview ();
		Assert.False (rateUs.activeSelf);
		Assert.Equal (1, PlayerPrefs.GetInt ("RateUs"));
		Assert.Contains ("store link: rateUsLink", TakeLog ());
	}
}
