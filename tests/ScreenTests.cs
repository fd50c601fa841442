/*
 * Drives scenes through the Play helper: load a scene, set game state on the static G_V_C fields
 * and in PlayerPrefs, advance simulated time with Run or Frame, then click named objects and check
 * texts, components, saved prefs or the captured log. G_V_C and PlayerPrefs are global, so every
 * test reads and writes the same store.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// One test a job of the results, title, options and ad scenes, and of the start program.
public class ScreenTests
{
	[Fact]
	public void TheResultsCountUpSaveTheStatisticsAwardMedalsAndTheAdGiftAdds500() {
		Advertisement.Initialize("game");
		Play.Load("End");
		// The run's counters are set after the load and before the first Run, so the results
		// screen sees them when it starts.
		G_V_C.gemOneceV = 3000;
		G_V_C.gasV = 3000;
		G_V_C.waveCount = 4;
		G_V_C.surScore = 900;
		G_V_C.reviveNum = 1;
		G_V_C.gameTime = 120;
		PlayerPrefs.SetInt("data_totalgem", 100);
		PlayerPrefs.SetInt("data_wavetop", 6);
		PlayerPrefs.SetInt("data_kills", 300);
		Play.Run(0.5f);
		// At 0.5 s the count-up is still running, so the shown value lies strictly between 0 and
		// the 3000 target.
		Assert.InRange(int.Parse(Play.Text("gems")), 1, 2999);
		Play.Run(1);
		Assert.Equal("3000", Play.Text("gems"));
		Assert.Equal("WAVE 4", Play.Text("waves"));
		Assert.Equal(3000, PlayerPrefs.GetInt("data_singlegem"));
		// The stored 100 plus this run's 3000 gives 3100.
		Assert.Equal(3100, PlayerPrefs.GetInt("data_totalgem"));
		// The wave top stays 6 because this run reached only wave 4; kills expects 900, not 300 +
		// 900.
		Assert.Equal(6, PlayerPrefs.GetInt("data_wavetop"));
		Assert.Equal(4, PlayerPrefs.GetInt("data_wavetotal"));
		Assert.Equal(900, PlayerPrefs.GetInt("data_kills"));
		// A reviveNum of 1 is expected to give a death total of 2.
		Assert.Equal(2, PlayerPrefs.GetInt("data_deathtotal"));
		Assert.Equal(120, PlayerPrefs.GetInt("data_timemax"));
		Assert.Equal("gold", Play.Get<Image>("medal").sprite.name);
		// The medal images only appear after a further 2.1 s.
		Play.Run(2.1f);
		Assert.Equal("phoenix", Play.Get<Image>("phoenix").sprite.name);
		Assert.Equal("warlord", Play.Get<Image>("warlord").sprite.name);
		Assert.Equal(1, PlayerPrefs.GetInt("numfh"));
		Assert.Equal(1, PlayerPrefs.GetInt("numzf"));

		Play.Click("ad");
		// The ad gift adds 500 to gasV at once, 3000 to 3500, but the "gas" pref only holds it
		// after another 3.1 s.
		Assert.Equal(3500, G_V_C.gasV);
		Assert.Equal("+500", Play.Text("giftAdd"));
		Play.Run(3.1f);
		Assert.Equal(3500, PlayerPrefs.GetInt("gas"));
		Assert.Equal("Total:   3500", Play.Text("totalGem"));

		// Setting the level to 4 lets the test show that "again" resets it to 1 and surScore to 0.
		G_V_C.equiment1Lv = 4;
		Play.Click("again");
		// Until polls for the loading object for at most 0.6 s.
		Assert.True(Play.Until(() => Play.Exists("loading"), 0.6f));
		Play.Run(0.1f);
		Assert.True(Play.Exists("gameController"));
		Assert.Equal(1, G_V_C.equiment1Lv);
		Assert.Equal(0, G_V_C.surScore);
	}

	[Theory]
	[InlineData(0, "endAds")]
	[InlineData(1, "logo")]
	public void HomeLeavesThroughTheAdSceneOnPlatformZero(int platform, string next) {
		Play.Load("End");
		G_V_C.pingTai = platform;
		Play.Run(0.1f);
		Play.Click("home");
		// One frame after the click shows the scene in between: endAds on platform 0, logo on any
		// other platform.
		Play.Frame();
		Assert.True(Play.Exists(next));
		Play.Run(0.1f);
		Assert.True(Play.Exists("logo"));
	}

	[Fact]
	public void SensitivityAndSoundSwitchAreSavedAndReadBackAndTheMusicPausesAndPlays() {
		Play.Load("Main");
		Play.Run(0.1f);
		AudioSource music = Play.Get<AudioSource>("music");
		Assert.True(music.isPlaying);
		// Each click toggles sensitivity between 1 and 2 and saves it as a float.
		Play.Click("sensitivity");
		Assert.Equal(2, G_V_C.caozuoLingmingdu);
		Assert.Equal(2, PlayerPrefs.GetFloat("caozuolingmingdu"));
		Assert.Equal("Double move control parameter \n for large screen", Play.Text("optionsText"));
		Play.Click("sensitivity");
		Assert.Equal(1, G_V_C.caozuoLingmingdu);
		Assert.Equal(1, PlayerPrefs.GetFloat("caozuolingmingdu"));
		Play.Click("sound");
		Assert.False(G_V_C.isSound);
		// A "sounds" pref of 1 means sound is off.
		Assert.Equal(1, PlayerPrefs.GetInt("sounds"));
		Assert.False(music.isPlaying);
		Assert.Equal("Sounds Off\n", Play.Text("optionsText"));
		Play.Click("sound");
		Assert.True(G_V_C.isSound);
		Assert.True(music.isPlaying);

		// The prefs are set before reloading Main, so the checks below show they are read back at
		// start; languageNum 2 changes the options text.
		PlayerPrefs.SetInt("sounds", 1);
		PlayerPrefs.SetFloat("caozuolingmingdu", 2);
		G_V_C.languageNum = 2;
		SceneManager.LoadScene("Main");
		Play.Run(0.1f);
		Assert.False(G_V_C.isSound);
		Assert.Equal(2, G_V_C.caozuoLingmingdu);
		Assert.Equal("設 置", Play.Text("optionsText"));
		SceneManager.LoadScene("Main");
		Play.Run(0.1f);
		music = Play.Get<AudioSource>("music");
		Assert.False(music.isPlaying);
		Play.Click("sound");
		Assert.True(music.isPlaying);
	}

	[Fact]
	public void TheStartProgramRunsAFrameAfterEachTap() {
		Play.Load("Main");
		StringWriter output = new StringWriter();
		TextWriter stdout = Console.Out;
		// Each input line is one command: load Loading, wait 3 s, click three buttons, then show.
		// Stdout is restored in finally so later output is not captured.
		Console.SetIn(new StringReader("scene Loading\nwait 3\nclick pause\nclick options\nclick sound\nshow\n"));
		Console.SetOut(output);
		try {
			Program.Main();
		} finally {
			Console.SetOut(stdout);
		}
		Assert.Contains("optionsText: Sounds Off", output.ToString());
	}

	[Fact]
	public void EndAdsShowsTheInterstitialAndGoesToMain() {
		Play.Load("EndAds");
		StringWriter log = Play.Log();
		Play.Run(0.1f);
		Assert.Contains("[ads] interstitial", log.ToString());
		Assert.True(Play.Exists("logo"));
	}

	[Theory]
	[InlineData(0, true)]
	[InlineData(1, false)]
	public void TheBannerShowsWhenShowadsIsZero(int showads, bool banner) {
		Play.Load("Main");
		// The pref is set before the first Run, so the scene reads it during its first frames.
		PlayerPrefs.SetInt("showads", showads);
		StringWriter log = Play.Log();
		Play.Run(0.1f);
		Assert.Equal(banner, log.ToString().Contains("[ads] banner"));
	}

	[Fact]
	public void TheLogoScalesInAndItsSoundPlaysAfterThreeAndAHalfSeconds() {
		Play.Load("Main");
		// At 0.25 s the logo is part-way through scaling in, and at 0.55 s it has reached full
		// size.
		Play.Run(0.25f);
		Assert.InRange(Play.Find("logo").transform.localScale.x, 0.3f, 0.7f);
		Play.Run(0.3f);
		Assert.Equal(Vector3.one, Play.Find("logo").transform.localScale);
		// At 3.35 s the logo sound is silent, and at 3.55 s it plays, which brackets the 3.5 s
		// start.
		Play.Run(2.8f);
		Assert.False(Play.Get<AudioSource>("logo").isPlaying);
		Play.Run(0.2f);
		Assert.True(Play.Get<AudioSource>("logo").isPlaying);
	}

	[Fact]
	public void TheUnitTableIsReadFromResUnitsCsv() {
		Play.Load("Main");
		StringWriter log = Play.Log();
		Play.Frame();
		// One frame is enough for the name, integer and float read from the units table to reach
		// the log.
		Assert.Contains("读取名称：Scout", log.ToString());
		Assert.Contains("读取整型：100", log.ToString());
		Assert.Contains("读取浮点数：0.05", log.ToString());
	}
}
