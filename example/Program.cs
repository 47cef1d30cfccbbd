/*
 * Does the engine's part for the game's scripts: builds the named scene out of the game's own
 * components, wired as the scene would be, steps frames with the engine stand-in's loop, and after
 * each line read from stdin prints what the screen shows.
 *   dotnet run --project example -- loader|start|setup|settings|paused|credits|window|hud
 *   dotnet run --project example -- result [distance time blood kills deathType]
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using GameSparks.Core;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Holds the process's whole run: Main builds one scene, then turns each input line into frames
/// stepped and a fresh print, with Player shared between the builders and the player commands.
/// </summary>
public static class Program
{
	/// <summary>The player of the result and hud scenes.</summary>
	public static vp_FPPlayerEventHandler Player;

	/// <summary>
	/// Returns 1 after printing usage when Build rejects the name, otherwise 0 once stdin ends.
	/// </summary>
	static int Main(string[] args)
	{
		// With no arguments the name is empty, which falls into Build's default case and so prints
		// the usage line.
		string scene = args.Length > 0 ? args[0] : "";
		if(!Build(scene, args.Skip(1).ToArray()))
		{
			Console.WriteLine("usage: <loader|start|setup|settings|paused|credits|window|hud|result [distance time blood kills deathType]>");
			return 1;
		}
		if(scene == "loader")
		{
			Engine.Step();
			print();
			// Halfway through the fade that follows the account's loading.
			Engine.Steps(32);
			print();
			// The loop gives up after 600 frames even if the active scene never becomes "Menu", so
			// the interactive part still starts.
			for(int i = 0; i < 600 && SceneManager.GetActiveScene().name != "Menu"; i++)
				Engine.Step();
		}
		Engine.Steps(2);
		print();
		string line;
		while((line = Console.ReadLine()) != null)
		{
			// Blank lines step no frames and print nothing.
			if(line.Trim().Length == 0)
				continue;
			try
			{
				// Splitting on single spaces means a doubled space yields an empty word, so "key
				// Escape" passes "" to Enum.Parse and ends as an error line.
				Engine.Steps(run(line.Trim().Split(' ')));
				print();
			}
			catch(Exception e) when (!(e is TargetInvocationException))
			{
				Console.WriteLine("error: " + e.Message);
			}
		}
		return 0;
	}

	/// <summary>Builds the named scene, as the scene file holds it; false for an unknown name.</summary>
	public static bool Build(string scene, string[] args)
	{
		// Cleared first so that only the result and hud builders, which call buildPlayer, leave a
		// player for the player commands.
		Player = null;
		switch(scene)
		{
		case "loader": buildLoader(); break;
		case "start": buildMenus(); add<TestStartMenu>("TestStartMenu"); break;
		// Runs after buildMenus has added the SetupMenu object among the five menus.
		case "setup": buildMenus(); Menu.ShowSetupMenu(); break;
		case "settings": buildMenus(); add<TestSettingMenu>("TestSettingMenu"); break;
		case "paused": buildMenus(); add<TestPauseMenu>("TestPauseMenu"); break;
		case "credits": buildMenus(); add<TestCreditsMenu>("TestCreditsMenu"); break;
		// The field is set on the component that add returns, after the component has been added.
		case "window": buildMenus(); add<TestMenu>("TestMenu").window = WindowBase.GetWindow("StartMenu"); break;
		case "result": buildResult(args); break;
		case "hud": buildHud(); break;
		default: return false;
		}
		return true;
	}

	/// <summary>Carries out one input line and gives the frames to step after it.</summary>
	static int run(string[] words)
	{
		switch(words[0])
		{
		// Key presses step one frame, player commands and handlers two; "frames N" steps N frames
		// with no input, and "frames 0" only prints.
		case "cancel": Engine.Press(KeyCode.Escape); return 1;
		case "key": Engine.Press((KeyCode)Enum.Parse(typeof(KeyCode), words[1])); return 1;
		case "frames": return int.Parse(words[1]);
		case "weapon": player().SetWeapon.TryStart(int.Parse(words[1])); return 2;
		// Starts and stops the attack in the same call, before any frame is stepped.
		case "attack": player().Attack.TryStart(); player().Attack.Stop(); return 2;
		case "ammo": player().CurrentWeaponAmmoCount.Set(int.Parse(words[1])); return 2;
		}
		// A handler of the topmost showing window that has it, as its button or toggle calls it.
		foreach(WindowBase window in UnityEngine.Object.FindObjectsOfType<WindowBase>().Reverse())
		{
			MethodInfo handler = window.GetType().GetMethod(words[0], BindingFlags.Public | BindingFlags.Instance);
			if(handler != null)
			{
				handler.Invoke(window, handler.GetParameters().Length == 0 ? null : new object[] { bool.Parse(words[1]) });
				return 2;
			}
		}
		// Main prints this as "error: unknown command or handler: ..." with no frames stepped.
		throw new ArgumentException("unknown command or handler: " + words[0]);
	}

	static vp_FPPlayerEventHandler player()
	{
		if(Player == null)
			throw new ArgumentException("no player in this scene");
		return Player;
	}

	/// <summary>
	/// A null parent leaves the object at the root, where print starts its tree.
	/// </summary>
	static GameObject obj(string name, Transform parent = null)
	{
		GameObject go = new GameObject(name);
		go.transform.SetParent(parent);
		return go;
	}

	/// <summary>
	/// Each component gets its own new object, named as the scene's object would be.
	/// </summary>
	static T add<T>(string name, Transform parent = null) where T : Component, new()
	{
		return obj(name, parent).AddComponent<T>();
	}

	/// <summary>Adds a component to an inactive object, as a scene holds it before it loads.</summary>
	static T inactive<T>(GameObject go) where T : Component, new()
	{
		// Deactivated before the component is added, so the component can be given its fields
		// before the object is switched on again.
		go.SetActive(false);
		return go.AddComponent<T>();
	}

	/// <summary>Starts the SDK and the player's account, and runs frames until the account is ready.</summary>
	public static void LoadAccount()
	{
		add<GameSparksUnity>("GameSparks");
		add<GameAccount>("GameAccount");
		// Waits at most 10 frames; if the account is not ready by then, the caller goes on
		// building with it still unavailable.
		for(int i = 0; i < 10 && !GameAccount.Available; i++)
			Engine.Step();
	}

	static void buildLoader()
	{
		add<GameSparksUnity>("GameSparks");
		GameAccountLoader loader = add<GameAccountLoader>("AccountLoader");
		loader.ProgressText = add<Text>("ProgressText", loader.transform);
		loader.EnableIfAvailable = new Selectable[] { add<Button>("PlayButton", loader.transform), add<Button>("ShopButton", loader.transform) };
		loader.SceneToLoadIfAvailable = "Menu";
		add<LoaderAnimation>("Spinner", loader.transform);
	}

	static void buildSounds()
	{
		UISounds sounds = add<UISounds>("UISounds");
		sounds.BackSound = add<AudioSource>("BackSound", sounds.transform);
		sounds.PlaySound = add<AudioSource>("PlaySound", sounds.transform);
		sounds.ClickSound = add<AudioSource>("ClickSound", sounds.transform);
		sounds.ClickLowSound = add<AudioSource>("ClickLowSound", sounds.transform);
		sounds.Music = add<AudioSource>("Music", sounds.transform);
	}

	static void buildMenus()
	{
		LoadAccount();
		buildSounds();
		// Each of the five menus gets the same children; the names are those looked up elsewhere,
		// such as "StartMenu" in the window scene.
		foreach(string name in new[] { "StartMenu", "SetupMenu", "SettingsMenu", "PausedMenu", "CreditsMenu" })
		{
			Menu menu = add<Menu>(name);
			Transform t = menu.transform;
			menu.Title = add<Text>("Title", t);
			menu.BackButton = add<Button>("BackButton", t).gameObject;
			menu.Logo = obj("Logo", t);
			menu.PlayButton = add<Button>("PlayButton", t).gameObject;
			menu.ControlSettings = obj("ControlSettings", t);
			menu.TiltControlSelector = add<Toggle>("TiltControlSelector", t);
			// describe reads the toggle's Animator "Blend" float, so without this Animator
			// printing a toggle would fail.
			menu.TiltControlSelector.gameObject.AddComponent<Animator>();
			menu.TouchControlSelector = add<Toggle>("TouchControlSelector", t);
			menu.TouchControlSelector.gameObject.AddComponent<Animator>();
			menu.FacebookButton = add<Image>("FacebookButton", t).gameObject;
			menu.CreditsButton = add<Button>("CreditsButton", t).gameObject;
			menu.AchievementButton = add<Button>("AchievementButton", t).gameObject;
			menu.SettingsButton = add<Button>("SettingsButton", t).gameObject;
			menu.AudioButton = add<Image>("AudioButton", t).gameObject;
			menu.MusicButton = add<Image>("MusicButton", t).gameObject;
			menu.HelpButton = add<Button>("HelpButton", t).gameObject;
			menu.PausedButtons = obj("PausedButtons", t);
			menu.SetupMessage = obj("SetupMessage", t);
			menu.SetupButton = add<Button>("SetupButton", t).gameObject;
			menu.Languages = obj("Languages", t);
			// Starts hidden, so print shows only "Languages (hidden)" until something activates
			// it.
			menu.Languages.SetActive(false);
			menu.UserId = add<Text>("UserId", t);
			menu.ResetButton = add<Button>("ResetButton", t).gameObject;
		}
		add<SpellBook>("SpellBook");
		MessageDialog dialog = add<MessageDialog>("MessageDialog");
		dialog.Message = add<Text>("Message", dialog.transform);
		// MessageDialog.Show sets its term through this Localize component, so the dialog needs
		// it.
		dialog.Message.gameObject.AddComponent<I2.Loc.Localize>();
	}

	static void buildPlayer()
	{
		Player = add<vp_FPPlayerEventHandler>("Player");
		Player.gameObject.AddComponent<vp_FPPlayerDamageHandler>();
	}

	static void buildResult(string[] values)
	{
		// Defaults for missing values: "result 900" gives distance 900, time 185, blood 340 and
		// kills 42.
		int[] numbers = { 1250, 185, 340, 42 };
		for(int i = 0; i < Math.Min(4, values.Length); i++)
			numbers[i] = int.Parse(values[i]);
		buildSounds();
		add<GameSparksUnity>("GameSparks");
		buildPlayer();
		// A fifth value is read as a DamageType name; without one the death type is Deadite.
		Player.GetComponent<vp_FPPlayerDamageHandler>().DeathDamageType = values.Length > 4 ? (DamageType)Enum.Parse(typeof(DamageType), values[4]) : DamageType.Deadite;
		RunningGameState state = add<RunningGameState>("RunningGameState");
		state.Distance = numbers[0];
		state.GameTime = numbers[1];
		state.Blooddrops = numbers[2];
		state.GameKills = numbers[3];

		ResultWindow window = add<ResultWindow>("ResultWindow");
		Transform t = window.transform;
		window.gameObject.AddComponent<AudioSource>();
		window.SurvivalDistance = add<Text>("SurvivalDistance", t);
		window.Highscore = add<Text>("Highscore", t);
		window.GlobalRank = add<Text>("GlobalRank", t);
		window.FriendRank = add<Text>("FriendRank", t);
		window.SurvivalTime = add<Text>("SurvivalTime", t);
		window.BloodCollected = add<Text>("BloodCollected", t);
		window.DeaditesKilled = add<Text>("DeaditesKilled", t);
		window.FacebookButton = add<Button>("FacebookButton", t);
		window.FacebookImage = obj("FacebookImage", t);
		window.DeathText = add<Text>("DeathText", t);
		// Gives the death text a term that print can show.
		window.DeathText.gameObject.AddComponent<I2.Loc.Localize>();
		window.DeathImage = add<RawImage>("DeathImage", t);
		add<SpellBook>("SpellBook");
		add<TestResultWindow>("TestResultWindow");
	}

	static void buildHud()
	{
		buildPlayer();
		// The maximum ammo is set before the indicator exists.
		Player.CurrentWeaponMaxAmmoCount.Set(20);
		GameObject hud = obj("WeaponIndicator");
		Transform weapons = obj("Weapons", hud.transform).transform;
		// Twelve weapon objects, Weapon1 to Weapon12, then three ammo images, AmmoImage0 to
		// AmmoImage2.
		for(int i = 1; i <= 12; i++)
			obj("Weapon" + i, weapons);
		Transform ammo = obj("Ammo", hud.transform).transform;
		Transform ammoImages = obj("AmmoImages", ammo).transform;
		for(int i = 0; i < 3; i++)
			obj("AmmoImage" + i, ammoImages);
		WeaponIndicator indicator = inactive<WeaponIndicator>(hud);
		indicator.AmmoLabel = add<Text>("AmmoLabel", ammo);
		// Switched on only after AmmoLabel has been assigned.
		hud.SetActive(true);
	}

	static void print()
	{
		// Starts from the root objects only; their children are reached through the recursive
		// print.
		foreach(GameObject go in Engine.Objects.Where(go => go.transform.parent == null).ToList())
			print(go, "");
		ScreenFade fade = UnityEngine.Object.FindObjectOfType<ScreenFade>();
		// Prints "none" when the scene has no ScreenFade.
		Console.WriteLine("fade: {0}", fade ? fade.FadeImage.color.ToString() : "none");
		// The invariant culture makes the time scale print as, for example, "0.5" whatever the
		// machine's locale.
		Console.WriteLine("timeScale: {0}  scene: '{1}'  command: {2}", Time.timeScale.ToString(CultureInfo.InvariantCulture), SceneManager.GetActiveScene().name, GameLoop.CurrentCommand);
		Console.WriteLine("blood: {0}  tokens: {1}  account: {2}", GameData.Blood, GameData.Tokens, GameAccount.State);
		// Lists only the keys that have been set, each read as an int, such as "SFXEnabled=1".
		Console.WriteLine("prefs: " + string.Join(" ", new[] { "InputType", "SetupDone", "SFXEnabled", "MusicEnabled" }
			.Where(PlayerPrefs.HasKey).Select(k => k + "=" + PlayerPrefs.GetInt(k))));
		Console.WriteLine("--");
	}

	static void print(GameObject go, string indent)
	{
		// A hidden object shows neither its components nor its children.
		if(!go.activeSelf)
		{
			Console.WriteLine(indent + go.name + " (hidden)");
			return;
		}
		string line = indent + go.name;
		// Each found component adds its part in this fixed order; a missing one adds nothing.
		foreach(Component c in new Component[] { go.GetComponent<Text>(), go.GetComponent<Selectable>(), go.GetComponent<Image>(), go.GetComponent<RawImage>(), go.GetComponent<I2.Loc.Localize>(), go.GetComponent<LoaderAnimation>(), go.GetComponent<AudioSource>() })
			line += describe(c);
		Console.WriteLine(line);
		foreach(Transform child in go.transform)
			print(child.gameObject, indent + "  ");
	}

	static string describe(Component c)
	{
		if(c == null) return "";
		// Toggle is tested before Selectable because a Toggle is also a Selectable; a toggle
		// prints like " isOn=True blend=1 interactable=True".
		if(c is Text) return " text='" + ((Text)c).text + "'";
		if(c is Toggle) return " isOn=" + ((Toggle)c).isOn + " blend=" + c.GetComponent<Animator>().GetFloat("Blend").ToString(CultureInfo.InvariantCulture) + " interactable=" + ((Toggle)c).interactable;
		if(c is Selectable) return " interactable=" + ((Selectable)c).interactable;
		if(c is Image) return " color=" + ((Image)c).color;
		if(c is RawImage) return " texture=" + (((RawImage)c).texture ? ((RawImage)c).texture.name : "none");
		if(c is I2.Loc.Localize) return " term=" + ((I2.Loc.Localize)c).Term;
		if(c is LoaderAnimation) return " angle=" + c.transform.rotation.eulerAngles.z.ToString(CultureInfo.InvariantCulture);
		// A silent source adds nothing, so only a playing source shows up.
		if(c is AudioSource) return ((AudioSource)c).isPlaying ? " playing" : "";
		return "";
	}
}
