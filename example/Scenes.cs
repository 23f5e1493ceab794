/*
 * Builds the objects of the two scenes Host can open: 0.Welcome for the menu and 1.Shoot for play.
 * It attaches the scripts and fills their public fields with child objects, labels, sliders,
 * buttons and sounds. Register must run before Host.Open. Open destroys the current objects, calls
 * one of these builders and only then wakes the roots, so every field is set before any Awake
 * runs. Both scenes take flags and country names from one list, so a sprite and a label with the
 * same index belong to the same country.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the objects of the two scenes in code, with every inspector field the scripts use filled
/// and named blank placeholders for the art. Prefabs stay out of the scene until instantiated.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// The order here fixes each country's index: Flags and Names both follow it, so index 3 is the
	/// sprite named "italy" and the label "Italy" in either scene.
	/// </summary>
	private static readonly string[] Countries = { "Brazil", "Germany", "Spain", "Italy" };

	public static void Register()
	{
		Host.Register("0.Welcome", Scenes.Welcome);
		Host.Register("1.Shoot", Scenes.Shoot);
	}

	private static void Welcome()
	{
		GameObject sounds = Scenes.Make("SoundController", null);
		Scenes.Sound("Music", sounds);
		Scenes.Sound("Click", sounds);
		GameObject canvas = Scenes.Make("Canvas", null);
		string[] names = { "Modes", "TimeLevels", "TargetLevels", "Loading", "Home", "Store", "Settings", "Exit", "Countries", "Players", "Opponents" };
		// Only Home starts active. The indexes used below follow the names array: 1 TimeLevels, 2
		// TargetLevels, 3 Loading, 4 Home, 6 Settings and 9 Players.
		GameObject[] panels = names.Select(n => Scenes.Make(n, canvas, n == "Home")).ToArray();
		// AddComponent does not wake the script; Awake runs when Open wakes the Menu root after
		// this builder returns, with all fields already set.
		MainMenu menu = Scenes.Make("Menu", null).AddComponent<MainMenu>();
		menu.panels = panels;
		menu.soundController = sounds;
		menu.total_score = Scenes.Label("TotalScore", canvas, "");
		menu.flag_main = Scenes.Make("Flag", panels[4]);
		menu.flag_main.AddComponent<SpriteRenderer>();
		menu.total_flags = Scenes.Flags();
		menu.names_country = Scenes.Names(panels[4]);
		menu.soundOn = Scenes.Make("SoundOn", panels[6]);
		menu.soundOff = Scenes.Make("SoundOff", panels[6]);
		menu.musicOn = Scenes.Make("MusicOn", panels[6]);
		menu.musicOff = Scenes.Make("MusicOff", panels[6]);
		GameObject players = panels[9];
		// The material and textures are bare named objects, player0 to player2, so a chosen player
		// shows as the material's texture name.
		menu.player_material = new Material { name = "player" };
		menu.players_mat = Enumerable.Range(0, 3).Select(i => new Texture { name = "player" + i }).ToArray();
		menu.left = Scenes.Make("Left", players);
		menu.left.AddComponent<Button>();
		menu.right = Scenes.Make("Right", players);
		menu.right.AddComponent<Button>();
		menu.hitPower = Scenes.Make("HitPower", players).AddComponent<Slider>();
		menu.stamina = Scenes.Make("Stamina", players).AddComponent<Slider>();
		menu.dogde = Scenes.Make("Dodge", players).AddComponent<Slider>();
		menu.buy_btn = Scenes.Make("Buy", players);
		menu.lock_btn = Scenes.Make("Lock", players);
		menu.cash_25000 = Scenes.Label("Cash25000", players, "25000").gameObject;
		menu.cash_50000 = Scenes.Label("Cash50000", players, "50000").gameObject;
		menu.next_btn = Scenes.Make("Next", players);
		// The panel and both messages start inactive, so their objects stay asleep until shown.
		menu.not_enough_cash = Scenes.Make("NotEnoughCash", canvas, false);
		menu.nocashText = Scenes.Label("NoCash", menu.not_enough_cash, "Not enough cash", false).gameObject;
		menu.novideoText = Scenes.Label("NoVideo", menu.not_enough_cash, "No video available", false).gameObject;
		menu.loadingSlider = Scenes.Make("LoadingSlider", panels[3]).AddComponent<Slider>();
		// Each level panel gets a container of sixteen buttons; see Levels.
		menu.Levels_Time = Scenes.Levels("Levels_Time", panels[1]);
		menu.Levels_Target = Scenes.Levels("Levels_Target", panels[2]);
	}

	private static void Shoot()
	{
		GameObject sounds = Scenes.Make("GameSoundsController", null);
		// The tag lets the scene's scripts look the object up with FindGameObjectWithTag;
		// GamePlaySound.instance is set when Open wakes it.
		sounds.tag = "soundsGP";
		string[] soundNames = { "Miss", "Goal", "Hit", "Crowd", "Ready", "Whistle", "Click", "Pause", "Music" };
		// The order of soundNames gives the indexes of gamePlayS: Miss 0, Goal 1, Hit 2, and so on
		// up to Music 8.
		sounds.AddComponent<GamePlaySound>().gamePlayS = soundNames.Select(n => Scenes.Sound(n, sounds)).ToArray();
		GameController game = Scenes.Make("Game", null).AddComponent<GameController>();
		game.flag_replace = Scenes.Make("Flag", null);
		game.flag_replace.AddComponent<SpriteRenderer>();
		game.flags = Scenes.Flags();
		game.touchControl = Scenes.Make("TouchControl", null);
		GameObject canvas = Scenes.Make("Canvas", null);
		string[] panelNames = { "Playing", "Paused", "Complete", "Panel3", "Failed" };
		// All five play panels start inactive, and panelsGM[0] is Playing, which holds the clock,
		// score and penalty displays below.
		game.panelsGM = panelNames.Select(n => Scenes.Make(n, canvas, false)).ToArray();
		GameObject playing = game.panelsGM[0];
		game.time_panel = Scenes.Make("TimePanel", playing);
		game.target_score = Scenes.Label("TargetScore", game.time_panel, "");
		game.target_panel = Scenes.Make("TargetPanel", playing);
		game.target_hits = Scenes.Label("TargetHits", game.target_panel, "");
		game.levels_hit = Scenes.Label("LevelHits", game.target_panel, "");
		game.timer_obj_KO = Scenes.Make("Clock", playing);
		game.timer_text = Scenes.Label("ClockText", game.timer_obj_KO, "");
		game.scorePanel = Scenes.Make("ScorePanel", playing);
		game.score_text = Scenes.Label("Score", game.scorePanel, "");
		game.PenaltyKicks = Scenes.Make("PenaltyKicks", playing, false);
		game.p1Score = Scenes.Label("P1Score", game.PenaltyKicks, "");
		game.p2Score = Scenes.Label("P2Score", game.PenaltyKicks, "");
		game.PlayerFlag = Scenes.Make("PlayerFlag", game.PenaltyKicks).AddComponent<Image>();
		game.opponentFlag = Scenes.Make("OpponentFlag", game.PenaltyKicks).AddComponent<Image>();
		game.flag_names = Scenes.Names(playing);
		// Three ready steps and Go are kept in order in readyGo, all hidden at first.
		game.readyGo = new[] { "Ready1", "Ready2", "Ready3", "Go" }.Select(n => Scenes.Make(n, canvas, false)).ToArray();
		game.swipePanel = Scenes.Make("SwipeHint", canvas, false);
		game.Player1Text = Scenes.Label("Player1Text", canvas, "Player 1", false).gameObject;
		game.timerPlus = Scenes.Popup<popupAnimtimerplus>("TimerPlus");
		game.large_target = Scenes.Popup<popupAnimtimerorig>("Score300");
		game.medium_target = Scenes.Popup<popupAnimtimerorig>("Score500");
		game.small_target = Scenes.Popup<popupAnimtimerorig>("Score1000");
		// Prefab takes the effect out of the root list, so it is never woken or updated itself;
		// the tag lets scripts find copies made from it.
		GameObject effect = Host.Prefab(Scenes.Make("ParticleEffect", null));
		effect.tag = "partice_eff";
		largetargettrig large = Scenes.Target<largetargettrig>("LargeTarget");
		mediumtargettrig medium = Scenes.Target<mediumtargettrig>("MediumTarget");
		smalltargettrig small = Scenes.Target<smalltargettrig>("SmallTarget");
		acticesprites time = Scenes.Target<acticesprites>("TimePickup");
		// The four targets share one effect prefab.
		large.particleEffects = medium.particleEffects = small.particleEffects = time.particleEffects = effect;
		game.targets = new[] { large.gameObject, medium.gameObject, small.gameObject, time.gameObject };
		// Both net scripts get the same two popup prefabs.
		GameObject goal = Scenes.Popup<popupAnim>("GoalPopup");
		GameObject miss = Scenes.Popup<popupAnim>("MissPopup");
		netSoundPlayScript net = Scenes.Make("Net", null).AddComponent<netSoundPlayScript>();
		net.goalPopUp = goal;
		net.missPopUp = miss;
		demonetSoundPlayScript demoNet = Scenes.Make("DemoNet", null).AddComponent<demonetSoundPlayScript>();
		demoNet.goalPopUp = goal;
		demoNet.missPopUp = miss;
	}

	/// <summary>
	/// The constructor adds the object to the roots and SetParent takes it out again, so only
	/// parentless objects stay roots. SetActive(true) runs Host.Wake before any script is attached,
	/// so it wakes nothing here.
	/// </summary>
	private static GameObject Make(string name, GameObject parent, bool active = true)
	{
		GameObject gameObject = new GameObject(name);
		gameObject.SetActive(active);
		if (parent != null)
		{
			gameObject.transform.SetParent(parent.transform);
		}
		return gameObject;
	}

	/// <summary>
	/// Returns the Text rather than the object; callers add .gameObject where a field wants the
	/// object.
	/// </summary>
	private static Text Label(string name, GameObject parent, string text, bool active = true)
	{
		Text label = Scenes.Make(name, parent, active).AddComponent<Text>();
		label.text = text;
		return label;
	}

	private static AudioSource Sound(string name, GameObject parent)
	{
		return Scenes.Make(name, parent).AddComponent<AudioSource>();
	}

	/// <summary>
	/// A new set of sprites is made on each call, so the two scenes hold separate sprite objects
	/// with equal names, lower-cased: "Brazil" gives "brazil".
	/// </summary>
	private static Sprite[] Flags()
	{
		return Scenes.Countries.Select(c => new Sprite { name = c.ToLower() }).ToArray();
	}

	/// <summary>
	/// The labels start inactive; one of them is shown later to name the current country.
	/// </summary>
	private static GameObject[] Names(GameObject parent)
	{
		return Scenes.Countries.Select(c => Scenes.Label(c, parent, c, false).gameObject).ToArray();
	}

	/// <summary>
	/// Level1..Level15 then Back; only level 1 and Back are open at first.
	/// </summary>
	private static GameObject Levels(string name, GameObject parent)
	{
		// Child order is the level order: child 0 is Level1, child 14 is Level15 and child 15 is
		// Back.
		GameObject levels = Scenes.Make(name, parent);
		for (int i = 1; i <= 16; i++)
		{
			Scenes.Make(i <= 15 ? "Level" + i : "Back", levels).AddComponent<Button>().interactable = i == 1 || i == 16;
		}
		return levels;
	}

	/// <summary>
	/// The new() constraint is needed because AddComponent requires it. The popup is taken out of
	/// the scene before its script is added, so that script is never woken in the prefab.
	/// </summary>
	private static GameObject Popup<T>(string name) where T : MonoBehaviour, new()
	{
		GameObject popup = Host.Prefab(Scenes.Make(name, null));
		popup.AddComponent<T>();
		return popup;
	}

	/// <summary>
	/// Each target gets an Animator and a Collider next to its script. The script is returned so
	/// the caller can set fields such as particleEffects.
	/// </summary>
	private static T Target<T>(string name) where T : MonoBehaviour, new()
	{
		GameObject target = Scenes.Make(name, null);
		target.AddComponent<Animator>();
		target.AddComponent<Collider>();
		return target.AddComponent<T>();
	}
}
