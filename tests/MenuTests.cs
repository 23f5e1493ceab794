/*
 * Checks the menu scene with the same text commands the console program reads. Each test types
 * clicks, key presses and waits, then checks which panels show, what PlayerPrefs holds and what
 * was printed. Panel checks go through Screen, which asks that exactly one panel of the menu be
 * shown. The ad stub's printed lines show which ad call a step made, and Host fields show whether
 * the game quit or which scene is open.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Run
{
	/// <summary>
	/// Same names in the same order as Scenes.Welcome builds, so Panels[i] is MainMenu.panels[i].
	/// </summary>
	private static readonly string[] Panels = { "Modes", "TimeLevels", "TargetLevels", "Loading", "Home", "Store", "Settings", "Exit", "Countries", "Players", "Opponents" };

	/// <summary>
	/// Passes only when the named panel is the only one shown; a second visible panel fails it.
	/// </summary>
	private static void Screen(string name)
	{
		Assert.Equal(new[] { name }, MenuTests.Panels.Where(Run.Shows));
	}

	/// <summary>
	/// child is the button's index under the level container: 0 is Level1.
	/// </summary>
	private static bool Locked(string levels, int child)
	{
		return !Host.Named(levels).transform.GetChild(child).GetComponent<Button>().interactable;
	}

	[Fact]
	public void MenuOpensOnHomeWithBannerScoreAndFlags()
	{
		Assert.StartsWith("ad banner", this.Printed);
		MenuTests.Screen("Home");
		// The score is written after the menu opened; the test lets 36 frames run (0.6 × 60)
		// before reading the label.
		PlayerPrefs.SetInt("save_total_score", 700);
		this.Type("wait 0.6");
		Assert.Equal("700", Run.Text("TotalScore"));
		string flag = Host.Named("Flag").GetComponent<SpriteRenderer>().sprite.name;
		// Exactly one country label may show, and its lower-cased name must equal the flag
		// sprite's name, e.g. "Spain" and "spain".
		Assert.Equal(new[] { flag }, new[] { "Brazil", "Germany", "Spain", "Italy" }.Where(Run.Shows).Select(n => n.ToLower()));
	}

	[Fact]
	public void ButtonsMoveBetweenScreens()
	{
		Assert.Contains("ad interstitial", this.Type("click Menu MainMenuFunctions 9"));
		MenuTests.Screen("Countries");
		(int button, string screen)[] steps = { (12, "Home"), (7, "Settings"), (8, "Store"), (11, "Home"), (13, "Modes"), (14, "Players"), (13, "Modes"), (1, "TimeLevels"), (4, "Modes"), (2, "TargetLevels") };
		foreach ((int button, string screen) in steps)
		{
			this.Type("click Menu MainMenuFunctions " + button);
			MenuTests.Screen(screen);
		}
		// Button 6, rate and flyingcar must each print one url line, three in all.
		Assert.Equal(3, this.Type("click Menu MainMenuFunctions 6", "click Menu rate", "click Menu flyingcar").Split('\n').Count(l => l.StartsWith("url ")));
		Assert.Contains("quit", this.Type("click Menu MainMenuFunctions 10"));
		Assert.True(Host.quit);
	}

	[Fact]
	public void BackKeyWalksUpFromEachScreen()
	{
		(int button, string from, string to)[] steps = { (0, "Home", "Exit"), (0, "Exit", "Home"), (9, "Countries", "Home"), (14, "Players", "Countries"), (13, "Modes", "Players"), (1, "TimeLevels", "Modes"), (2, "TargetLevels", "Modes"), (7, "Settings", "Settings") };
		foreach ((int button, string from, string to) in steps)
		{
			this.Type("click Menu MainMenuFunctions " + button);
			MenuTests.Screen(from);
			string printed = this.Type("key escape");
			MenuTests.Screen(to);
			Assert.Equal(from == "Home", printed.Contains("ad unity"));
		}
	}

	[Fact]
	public void SoundAndMusicSwitchesAreSavedAndFollowed()
	{
		AudioSource click = Host.Named("Click").GetComponent<AudioSource>();
		AudioSource music = Host.Named("Music").GetComponent<AudioSource>();
		// After both "on" clicks both keys hold 2, the sources are disabled and the on switches
		// are hidden.
		this.Type("click Menu sounds soundon", "click Menu sounds musicon");
		Assert.Equal((2, 2), (PlayerPrefs.GetInt("SOUND"), PlayerPrefs.GetInt("MUSIC")));
		Assert.False(click.enabled || music.enabled || Run.Shows("SoundOn") || Run.Shows("MusicOn"));
		// With the click sound disabled, changing panels prints no sound line.
		Assert.DoesNotContain("sound", this.Type("click Menu MainMenuFunctions 9"));
		this.Type("click Menu sounds soundoff", "click Menu sounds musicoff");
		Assert.True(click.enabled && music.enabled);
		this.Type("click Menu MainMenuFunctions 7");
		Assert.True(Run.Shows("SoundOn") && Run.Shows("MusicOn") && !Run.Shows("SoundOff"));
	}

	[Fact]
	public void ChoosingACountrySavesItAndOpensPlayers()
	{
		this.Type("click Menu MainMenuFunctions 9", "click Menu select_country 2");
		Assert.Equal(2, PlayerPrefs.GetInt("saveCountry"));
		MenuTests.Screen("Players");
	}

	[Fact]
	public void ArrowsStepThroughThreePlayers()
	{
		// wait 1 runs 60 frames. The first player starts with Left locked and Next shown, since it
		// needs no purchase.
		this.Type("click Menu select_country 0", "wait 1");
		Assert.True(!Host.Named("Left").GetComponent<Button>().interactable && Run.Shows("Next") && !Run.Shows("Buy"));
		this.Type("click Menu sounds right", "wait 1");
		Assert.Equal("player1", MainMenu.instance.player_material.mainTexture.name);
		Assert.Equal(75f, Host.Named("HitPower").GetComponent<Slider>().value);
		Assert.True(Run.Shows("Buy") && Run.Shows("Lock") && Run.Shows("Cash25000") && !Run.Shows("Next"));
		this.Type("click Menu sounds right");
		Assert.False(Host.Named("Right").GetComponent<Button>().interactable);
		Assert.True(Run.Shows("Cash50000"));
		this.Type("click Menu sounds left");
		Assert.True(Host.Named("Right").GetComponent<Button>().interactable);
		Assert.Equal(1, MainMenu.select_player_int);
	}

	[Fact]
	public void BuyingAPlayerTakesItsPriceAndUnlocksIt()
	{
		// Two purchases take 25000 and 50000: 80000 − 75000 = 5000 left.
		PlayerPrefs.SetInt("save_total_score", 80000);
		this.Type("click Menu select_country 0", "click Menu sounds right", "click Menu buy", "click Menu sounds right", "click Menu buy");
		Assert.Equal(5000, PlayerPrefs.GetInt("save_total_score"));
		Assert.True(Run.Shows("Next") && !Run.Shows("Buy") && !Run.Shows("Cash50000"));
		this.Type("click Menu sounds left");
		Assert.True(Run.Shows("Next") && !Run.Shows("Lock"));
	}

	[Fact]
	public void TooLittleScoreLeavesThePlayerLockedWithTheNoCashMessage()
	{
		// One short of the first player's 25000 price, so the buy must change nothing.
		PlayerPrefs.SetInt("save_total_score", 24999);
		this.Type("click Menu select_country 0", "click Menu sounds right", "click Menu buy");
		Assert.Equal(24999, PlayerPrefs.GetInt("save_total_score"));
		Assert.True(Run.Shows("NoCash") && !Run.Shows("NoVideo") && Run.Shows("Lock"));
		// Two seconds is 120 frames, enough for the message panel to close again.
		this.Type("wait 2");
		Assert.False(Run.Shows("NotEnoughCash"));
	}

	[Fact]
	public void RewardedVideoWithNoAdNetworkShowsTheNoVideoMessage()
	{
		Assert.Contains("ad rewarded", this.Type("click Menu rewarded_video"));
		Assert.True(Run.Shows("NoVideo") && !Run.Shows("NoCash"));
		this.Type("wait 2");
		Assert.False(Run.Shows("NotEnoughCash"));
	}

	[Fact]
	public void TimeLevelsOpenUpToTheClearedOneAndLoadPlay()
	{
		// With 2 saved, levels 1 to 3 open and the fourth stays locked.
		PlayerPrefs.SetInt("LEVELS_TIME", 2);
		this.Type("click Menu MainMenuFunctions 1");
		Assert.Equal(new[] { false, false, false, true }, new[] { 0, 1, 2, 3 }.Select(i => MenuTests.Locked("Levels_Time", i)));
		// The click's frame plus one more (0.02 × 60 = 1.2, rounded to 1). The slider is then
		// expected to show one quarter of the load.
		this.Type("click Menu levelsSelectionTime 3", "wait 0.02");
		MenuTests.Screen("Loading");
		Assert.Equal(0.25f, Host.Named("LoadingSlider").GetComponent<Slider>().value);
		// Six more frames pass the four quarter steps, so the load reaches 1 and Host opens
		// 1.Shoot.
		this.Type("wait 0.1");
		Assert.Equal("1.Shoot", Host.scene);
		Assert.Equal(80f, GameController.game_timer);
	}

	[Fact]
	public void TargetLevelsOpenUpToTheClearedOneAndLoadPlay()
	{
		// With 1 saved, the first two target levels open and the third is locked.
		PlayerPrefs.SetInt("LEVELS_TARGET", 1);
		this.Type("click Menu MainMenuFunctions 2");
		Assert.Equal(new[] { false, false, true }, new[] { 0, 1, 2 }.Select(i => MenuTests.Locked("Levels_Target", i)));
		this.Play("levelsSelectionTarget 2");
		Assert.Equal("5", Run.Text("TargetHits"));
		Assert.True(Run.Shows("TargetPanel") && !Run.Shows("TimePanel"));
	}

	[Fact]
	public void KnockoutAndPractiseLoadPlayWithoutAClock()
	{
		this.Play("MainMenuFunctions 3");
		Assert.Equal(1, MainMenu.knockOut_levels);
		Assert.True(Run.Shows("Playing") && !Run.Shows("Clock"));
		// The game button must bring the menu back, since the next Play clicks Menu again.
		this.Type("click Game gamemangerfunctions 4", "wait 0.1");
		this.Play("MainMenuFunctions 15");
		Assert.Equal((0, 1), (MainMenu.knockOut_levels, MainMenu.Practise));
		Assert.True(Run.Shows("Playing") && !Run.Shows("Clock"));
	}

	[Fact]
	public void TwoPlayersChooseTheOpponentAndPlay()
	{
		this.Type("click Menu MainMenuFunctions 16");
		MenuTests.Screen("Opponents");
		this.Play("select_oppent_country 3");
		Assert.Equal(3, PlayerPrefs.GetInt("saveoOpponentCountry"));
		// Opponent index 3 is Italy in the Countries order, so the flag sprite is "italy".
		Assert.Equal("italy", Host.Named("OpponentFlag").GetComponent<Image>().sprite.name);
		Assert.True(Run.Shows("Player1Text") && Run.Shows("PenaltyKicks") && !Run.Shows("SwipeHint") && !Run.Shows("ScorePanel"));
		// After 120 frames the hint replaces the Player 1 text, and 180 frames later the hint is
		// gone too.
		this.Type("wait 2");
		Assert.True(Run.Shows("SwipeHint") && !Run.Shows("Player1Text"));
		this.Type("wait 3");
		Assert.False(Run.Shows("SwipeHint"));
	}
}
