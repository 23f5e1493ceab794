/*
 * Checks play in the "1.Shoot" scene end to end by typing commands through the Run base, which
 * drives the game and returns what it printed during those commands. Each test starts fresh on
 * "0.Welcome", because the Run constructor clears the statics and PlayerPrefs. Most tests enter
 * play with Play, which clicks a menu button and waits 4.2 s through the countdown, and leave with
 * Home. Assertions read objects by name (whether they are active, their Text, how many roots share
 * the name), along with GameController statics, PlayerPrefs, Time.timeScale and printed lines.
 * Statics and prefs carry over between levels within one test, so scores add up across them.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayTests : Run
{
	/// <summary>
	/// Presses game button 4, which leads back to "0.Welcome" (checked by the restart test). The
	/// 0.1 s wait lets the scene load before the next command.
	/// </summary>
	private string Home()
	{
		return this.Type("click Game gamemangerfunctions 4", "wait 0.1");
	}

	[Fact]
	public void CountdownShowsFourFramesThenStartsPlay()
	{
		// The test clicks directly instead of calling Play, so it can stop in the countdown and
		// check each frame as it appears.
		string printed = this.Type("click Menu levelsSelectionTime 1", "wait 0.3");
		Assert.True(Run.Shows("Ready1") && !Run.Shows("Playing"));
		foreach (string frame in new[] { "Ready2", "Ready3", "Go" })
		{
			printed += this.Type("wait 1");
			Assert.True(Run.Shows(frame));
		}
		// Ready1 to Ready3 print three Ready sounds, and Go prints the whistle; the clock stays at
		// 60 until play begins.
		Assert.Equal(3, Regex.Matches(printed, "sound Ready").Count);
		Assert.Contains("sound Whistle", printed);
		Assert.Equal(60f, GameController.game_timer);
		this.Type("wait 1");
		Assert.True(Run.Shows("Playing") && Run.Shows("SwipeHint") && !Run.Shows("Go"));
		this.Type("wait 5");
		Assert.False(Run.Shows("SwipeHint"));
		// After five seconds of play, the clock must have run down below 55.
		Assert.True(GameController.game_timer < 55f);
	}

	[Fact]
	public void LevelIsSetUpFromTheSavedCountryAndLevel()
	{
		// Country button 1 saves the choice; the level then reads it back for both flag sprites
		// and the visible country name.
		this.Type("click Menu select_country 1");
		this.Play("levelsSelectionTime 2");
		Assert.Equal("germany", Host.Named("Flag").GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal("germany", Host.Named("PlayerFlag").GetComponent<Image>().sprite.name);
		Assert.True(Run.Shows("Germany") && !Run.Shows("Brazil"));
		Assert.Equal("1200", Run.Text("TargetScore"));
		Assert.Equal("1:09", Run.Text("ClockText"));
		Assert.True(Run.Shows("TimePanel") && !Run.Shows("TargetPanel") && Run.Shows("Clock"));
	}

	[Fact]
	public void TimeLevelWithTheTargetScoreCompletes()
	{
		this.Play("levelsSelectionTime 1");
		this.Type("hit SmallTarget", "wait 30");
		// SmallTarget alone scores 1000, which is the score that clears time level 1 here.
		Assert.Equal(("0:29", "1000"), (Run.Text("ClockText"), Run.Text("Score")));
		this.Type("wait 30");
		// After 60 s the clock has ended, but neither panel shows yet; a short gap comes before
		// the result.
		Assert.False(Run.Shows("Complete") || Run.Shows("Playing"));
		this.Type("wait 2");
		Assert.True(Run.Shows("Complete") && !Run.Shows("TouchControl"));
		// Completing the level saves level 1 as cleared, adds 1000 to the total score and freezes
		// time at scale 0.
		Assert.Equal((1, 1000, 0f), (PlayerPrefs.GetInt("LEVELS_TIME"), PlayerPrefs.GetInt("save_total_score"), Time.timeScale));
		Assert.Contains("ad interstitial", this.Type("wait 1.5"));
	}

	[Fact]
	public void TargetLevelWithTheTargetHitsCompletes()
	{
		this.Play("levelsSelectionTarget 1");
		// The 62 s wait covers the 60 s clock plus the delay before the result panel.
		this.Type("hit LargeTarget", "hit MediumTarget", "hit SmallTarget", "wait 62");
		Assert.Equal("3", Run.Text("LevelHits"));
		Assert.True(Run.Shows("Complete"));
		Assert.Equal((1, 1800), (PlayerPrefs.GetInt("LEVELS_TARGET"), PlayerPrefs.GetInt("save_total_score")));
	}

	[Fact]
	public void LevelsShortOfTheTargetFail()
	{
		this.Play("levelsSelectionTime 1");
		// Two hits give 300 + 500 = 800, below the 1000 that cleared the level, so nothing is
		// saved.
		this.Type("hit LargeTarget", "hit MediumTarget", "wait 62");
		Assert.True(Run.Shows("Failed") && !Run.Shows("Complete"));
		Assert.Equal((0, 0), (PlayerPrefs.GetInt("LEVELS_TIME"), PlayerPrefs.GetInt("save_total_score")));
		Assert.Contains("ad interstitial", this.Type("wait 1.5"));
		this.Home();
		this.Play("levelsSelectionTarget 1");
		// Only two of the three hits the target level needs, so it fails even with 1300 points.
		this.Type("hit LargeTarget", "hit SmallTarget", "wait 62");
		Assert.True(Run.Shows("Failed") && !Run.Shows("Complete"));
		Assert.Equal((0, 0), (PlayerPrefs.GetInt("LEVELS_TARGET"), PlayerPrefs.GetInt("save_total_score")));
	}

	[Fact]
	public void LevelsStayAtTheHighestCleared()
	{
		// With level 5 already stored, clearing level 1 must not lower the saved level; the total
		// still adds up to 1000 + 1800 = 2800.
		PlayerPrefs.SetInt("LEVELS_TIME", 5);
		PlayerPrefs.SetInt("LEVELS_TARGET", 5);
		this.Play("levelsSelectionTime 1");
		this.Type("hit SmallTarget", "wait 62");
		this.Home();
		this.Play("levelsSelectionTarget 1");
		this.Type("hit LargeTarget", "hit MediumTarget", "hit SmallTarget", "wait 62");
		Assert.True(Run.Shows("Complete"));
		Assert.Equal((5, 5, 2800), (PlayerPrefs.GetInt("LEVELS_TIME"), PlayerPrefs.GetInt("LEVELS_TARGET"), PlayerPrefs.GetInt("save_total_score")));
	}

	[Fact]
	public void TargetHitsScoreWithPopupEffectAndSound()
	{
		this.Play("levelsSelectionTime 1");
		// The second LargeTarget hit counts for nothing: each target scores once. That gives 300 +
		// 500 + 1000 = 1800 from three hits, three Hit sounds and one popup of each value.
		string printed = this.Type("hit LargeTarget", "hit MediumTarget", "hit SmallTarget", "hit LargeTarget");
		Assert.Equal((1800, 3), (PlayerPrefs.GetInt("save_level_score"), GameController.total_hits_in_levels));
		Assert.Equal(3, Regex.Matches(printed, "sound Hit").Count);
		Assert.Equal((1, 1, 1, 3), (Run.Count("Score300"), Run.Count("Score500"), Run.Count("Score1000"), Run.Count("ParticleEffect")));
		// Particle effects are gone within 0.4 s.
		this.Type("wait 0.4");
		Assert.Equal(0, Run.Count("ParticleEffect"));
	}

	[Fact]
	public void TimePickupAddsTenSeconds()
	{
		this.Play("levelsSelectionTime 1");
		float before = GameController.game_timer;
		this.Type("hit TimePickup", "hit TimePickup");
		// Two pickups add only 10 s in total and leave one TimerPlus popup. The range allows for
		// the clock running during the frame.
		Assert.InRange(GameController.game_timer - before, 9.9f, 10f);
		Assert.Equal(1, Run.Count("TimerPlus"));
	}

	[Fact]
	public void NetShowsMissOrGoalPopupsLater()
	{
		this.Play("levelsSelectionTime 1");
		// A plain net hit shows its miss popup between 0.8 s and 1 s later; with soundsGoal it
		// scores 100 at once and shows the goal popup later.
		this.Type("hit Net", "wait 0.8");
		Assert.Equal(0, Run.Count("MissPopup"));
		this.Type("wait 0.2");
		Assert.Equal(1, Run.Count("MissPopup"));
		this.Type("hit Net soundsGoal");
		Assert.Equal(100, PlayerPrefs.GetInt("save_level_score"));
		this.Type("wait 1");
		Assert.Equal(1, Run.Count("GoalPopup"));
		Assert.Contains("sound Miss", this.Type("hit Net soundsGoal", "wait 1", "hit Net", "wait 1"));
		// DemoNet prints its result between 0.4 s and 0.6 s after the hit, and two quick misses
		// print only one line in that window.
		Assert.DoesNotContain("miss in condition", this.Type("hit DemoNet", "hit DemoNet", "wait 0.4"));
		Assert.Single(Regex.Matches(this.Type("wait 0.2"), "miss in condition"));
		Assert.Contains("goal in condition", this.Type("hit DemoNet soundsGoal", "wait 0.6"));
		Assert.Contains("miss in condition", this.Type("hit DemoNet", "wait 0.6"));
	}

	[Fact]
	public void NetGoalScoresByMode()
	{
		(string click, int score)[] modes = { ("levelsSelectionTarget 1", 100), ("MainMenuFunctions 3", 10), ("MainMenuFunctions 15", 10) };
		// The same goal scores 100 on a target level and 10 in the two main-menu modes.
		foreach ((string click, int score) in modes)
		{
			this.Play(click);
			this.Type("hit Net soundsGoal");
			Assert.Equal(score, PlayerPrefs.GetInt("save_level_score"));
			this.Home();
		}
	}

	[Fact]
	public void KnockoutMissFreezesPlayOnFailedButPractiseGoesOn()
	{
		this.Play("MainMenuFunctions 3");
		this.Type("hit Net", "wait 1");
		// In mode 3 a miss ends the game on Failed with time frozen; in mode 15 it only shows the
		// miss popup and play goes on.
		Assert.True(Run.Shows("Failed") && !Run.Shows("Playing"));
		Assert.Equal(0f, Time.timeScale);
		this.Home();
		this.Play("MainMenuFunctions 15");
		this.Type("hit Net", "wait 1");
		Assert.Equal(1, Run.Count("MissPopup"));
		Assert.True(Run.Shows("Playing") && !Run.Shows("Failed"));
	}

	[Fact]
	public void PopupsMoveThenGo()
	{
		this.Play("levelsSelectionTime 1");
		this.Type("hit Net soundsGoal", "hit LargeTarget", "hit TimePickup", "wait 1.1");
		Transform goal = Host.Named("GoalPopup").transform;
		Transform score = Host.Named("Score300").transform;
		Transform time = Host.Named("TimerPlus").transform;
		float x = goal.position.x;
		// After 1.1 s the popups sit near their start. One second later the goal popup has moved
		// left and the score popup up, and a further second removes all three.
		Assert.True(x < 13.7f && score.position.y < 17f && time.position.y < 17f);
		float y = score.position.y;
		this.Type("wait 1");
		Assert.True(goal.position.x < x && score.position.y > y);
		this.Type("wait 1");
		Assert.Equal(0, Run.Count("GoalPopup") + Run.Count("Score300") + Run.Count("TimerPlus"));
	}

	[Fact]
	public void ButtonsAndBackKeyPauseResumeRestartRateAndGoHome()
	{
		this.Play("levelsSelectionTime 1");
		// Button 1 pauses and shows an ad, 2 resumes, and escape toggles both ways. Button 6
		// prints a url.
		Assert.Contains("ad interstitial", this.Type("click Game gamemangerfunctions 1"));
		Assert.True(Run.Shows("Paused") && !Run.Shows("Playing") && Time.timeScale == 0f);
		this.Type("click Game gamemangerfunctions 2");
		Assert.True(Run.Shows("Playing") && Time.timeScale == 1f);
		this.Type("key escape");
		Assert.True(Run.Shows("Paused") && Time.timeScale == 0f);
		this.Type("key escape");
		Assert.True(Run.Shows("Playing") && Time.timeScale == 1f);
		Assert.StartsWith("url ", this.Type("click Game gamemangerfunctions 6"));
		GameController game = GameController.instance;
		// Restart (button 3) creates a new GameController, goes back to Ready1, and resets the
		// score to 0 and the clock to 60 despite the earlier hit.
		this.Type("hit SmallTarget", "click Game gamemangerfunctions 3", "wait 0.1");
		Assert.NotSame(game, GameController.instance);
		Assert.True(Run.Shows("Ready1") && !Run.Shows("Playing"));
		Assert.Equal(("0", 60f), (Run.Text("Score"), GameController.game_timer));
		this.Home();
		Assert.Equal("0.Welcome", Host.scene);
	}

	[Fact]
	public void PauseHoldsTheCountdownAndTheClock()
	{
		// Pausing at 0.3 s keeps Ready1 on screen through 3 s of waiting; later, a paused clock
		// must not move until escape resumes it.
		this.Type("click Menu levelsSelectionTime 1", "wait 0.3", "click Game gamemangerfunctions 1", "wait 3");
		Assert.True(Run.Shows("Ready1"));
		this.Type("click Game gamemangerfunctions 2", "wait 4", "key escape");
		Assert.True(Run.Shows("Paused"));
		float clock = GameController.game_timer;
		this.Type("wait 5");
		Assert.Equal(clock, GameController.game_timer);
		this.Type("key escape", "wait 1");
		Assert.True(GameController.game_timer < clock);
	}

	[Fact]
	public void MutedSoundAndMusicStaySilentInPlay()
	{
		// After the first toggle, Ready sounds stop but the Click sound still prints; after the
		// second, no sound prints at all.
		this.Type("click Menu sounds musicon");
		string printed = this.Play("levelsSelectionTime 1");
		Assert.DoesNotContain("sound Ready", printed);
		Assert.Contains("sound Click", this.Type("click Game gamemangerfunctions 3"));
		this.Home();
		this.Type("click Menu sounds soundon");
		this.Play("levelsSelectionTime 1");
		Assert.DoesNotContain("sound", this.Type("click Game gamemangerfunctions 3"));
	}

	[Fact]
	public void NextReturnsToTheTimeLevels()
	{
		this.Play("levelsSelectionTime 1");
		// Button 5 after a cleared level reopens the time-level list rather than Home, and the
		// second button there becomes interactable.
		this.Type("hit SmallTarget", "wait 62", "click Game gamemangerfunctions 5", "wait 0.1");
		Assert.Equal("0.Welcome", Host.scene);
		Assert.True(Run.Shows("TimeLevels") && !Run.Shows("Home"));
		Assert.True(Host.Named("Levels_Time").transform.GetChild(1).GetComponent<Button>().interactable);
	}
}
