// The start: the part that Unity plays for this game, and no more. It builds the scene that Application.LoadLevel
// names, wired as the Unity scene wires it, calls Awake and Start on it, runs its frames and hands each command to
// the scene's click handler, as an NGUI button does. The tests build their scenes with the same code.
using System;
using System.Collections.Generic;
using UnityEngine;

// Reads one command per line from standard input until it ends, and prints the scene once before
// the first command and again after each one. Game keeps the current scene as its object list, in
// creation order, and its click handler object. LoadLevel replaces both whenever it builds a
// scene. A click or frame that calls Application.LoadLevel only sets the loading flag, and the
// rebuild happens at the end of that Run. The optional first argument must be a RuntimePlatform
// member name, else Enum.Parse throws.
Game game = new Game(args.Length > 0 ? Enum.Parse<RuntimePlatform>(args[0]) : RuntimePlatform.Android);
Console.Write(game.Show());
string line;
while ((line = Console.ReadLine()) != null)
{
	Console.Write(game.Run(line));
}

public class Game
{
	public Game(RuntimePlatform platform)
	{
		// Set before any scene is built, so scripts read the chosen platform from their first
		// Awake on.
		Application.platform = platform;
		Application.LoadLevel("Menu");
		LoadLevel();
	}

	// A click handler's method, with the name of the button pressed, or "wait N": N frames of one second each.
	public string Run(string command)
	{
		// Runs of spaces are dropped, so a blank line yields no words: nothing is sent and the
		// scene is only shown again.
		string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 2 && words[0] == "wait")
		{
			// The count is parsed on every pass; a non-number throws, and zero or a negative count
			// runs no frame.
			for (int frame = 0; frame < int.Parse(words[1]); frame++)
			{
				// Each frame lasts timeScale seconds: with timeScale 0.5, "wait 4" passes 2
				// seconds, and with 0 time stands still.
				Time.deltaTime = Time.timeScale;
				// A level load asked for during these frames waits until all of them have run on
				// the old scene.
				SendToShown("Update");
			}
		}
		else if (words.Length > 0)
		{
			// An unknown name, or an object without a UIButton, leaves current null.
			UIButton.current = words.Length > 1 ? Find<UIButton>(words[1]) : null;
			// A one-word command is sent with no button; otherwise the named button must be
			// enabled and shown, or the command is dropped as an unclickable button would be.
			// Words past the second are ignored.
			if (words.Length == 1 || (UIButton.current != null && UIButton.current.isEnabled && IsShown(UIButton.current.gameObject)))
			{
				// The first word is the method name, called on each component of the click handler
				// object that has it.
				clickHandler.SendMessage(words[0]);
			}
		}
		LoadLevel();
		return Show();
	}

	// The loaded scene, then each label and sprite that shows.
	public string Show()
	{
		string text = Application.loadedLevelName + "\n";
		foreach (GameObject o in objects)
		{
			UILabel label = o.GetComponent<UILabel>();
			UISprite sprite = o.GetComponent<UISprite>();
			if (IsShown(o) && (label != null || sprite != null))
			{
				text += "  " + o.name + ": " + (label != null ? label.text : sprite.spriteName) + "\n";
			}
		}
		return text;
	}

	public T Find<T>(string name) where T : Component
	{
		// Takes the first object of that name, so a later duplicate can't be found.
		GameObject found = objects.Find(o => o.name == name);
		return found == null ? null : found.GetComponent<T>();
	}

	void LoadLevel()
	{
		// A loop, since Awake or Start of the new scene may ask for another level, which is then
		// built at once; a scene that always asks again never finishes loading.
		while (Application.isLoadingLevel)
		{
			// Cleared before building so that a request made during Awake or Start is seen by the
			// loop.
			Application.isLoadingLevel = false;
			objects.Clear();
			if (Application.loadedLevelName == "Menu")
			{
				BuildMenu();
			}
			else
			{
				BuildGame();
			}
			// Every shown object gets Awake before any gets Start. Only LoadLevel sends these, so
			// components on objects hidden at build time, such as the panels, never get them.
			SendToShown("Awake");
			SendToShown("Start");
		}
	}

	void SendToShown(string methodName)
	{
		foreach (GameObject o in objects.ToArray())
		{
			// Checked as each object is reached, so an object hidden by an earlier one's handler
			// in the same pass is skipped.
			if (IsShown(o))
			{
				o.SendMessage(methodName);
			}
		}
	}

	static bool IsShown(GameObject o)
	{
		// An object shows only when it and every ancestor are active: a LevelButton is active
		// itself but hidden while AdventuresMenu is inactive.
		for (Transform t = o.transform; t != null; t = t.parent)
		{
			if (!t.gameObject.activeSelf)
			{
				return false;
			}
		}
		return true;
	}

	void BuildMenu()
	{
		GameObject root = Add("UI Root", null, true);
		Menu menu = Add("Menu", root, true).AddComponent<Menu>();
		clickHandler = Add("ClickHandler", root, true);
		clickHandler.AddComponent<MenuClickHandler>().menu = menu;
		menu.currencyLabel = Label("CurrencyLabel", root, "");
		menu.mainMenu = Add("MainMenu", root, true);
		menu.rewardVideoLabel = Label("RewardVideoLabel", menu.mainMenu, "");
		menu.adventuresMenu = Add("AdventuresMenu", root, false);
		Label("AdventuresTitle", menu.adventuresMenu, "Adventures");
		menu.levelButtons = new UIButton[Controller.maxAdventures];
		for (int i = 0; i < menu.levelButtons.Length; i++)
		{
			menu.levelButtons[i] = Add("LevelButton_" + (i + 1), menu.adventuresMenu, true).AddComponent<UIButton>();
		}
		menu.upgradesMenu = Add("UpgradesMenu", root, false);
		menu.strengthLabel = Label("StrengthLabel", menu.upgradesMenu, "");
		menu.strengthPriceLabel = Label("StrengthPriceLabel", menu.upgradesMenu, "");
		menu.speedLabel = Label("SpeedLabel", menu.upgradesMenu, "");
		menu.speedPriceLabel = Label("SpeedPriceLabel", menu.upgradesMenu, "");
		menu.staminaLabel = Label("StaminaLabel", menu.upgradesMenu, "");
		menu.staminaPriceLabel = Label("StaminaPriceLabel", menu.upgradesMenu, "");
		menu.upgradesPopup = Add("UpgradesPopup", menu.upgradesMenu, false);
		Label("UpgradesPopupLabel", menu.upgradesPopup, "Not enough coins");
		menu.killsMenu = Add("KillsMenu", root, false);
		menu.killsLabels = new UILabel[9];
		for (int type = 1; type <= menu.killsLabels.Length; type++)
		{
			// A type number without a named member prints as digits, and Substring then throws.
			string animal = ((Constants.EnemyType)type).ToString().Substring("kEnemy".Length);
			menu.killsLabels[type - 1] = Label(animal + "KillsLabel", menu.killsMenu, "");
		}
		menu.totalKillsLabel = Label("TotalKillsLabel", menu.killsMenu, "");
		menu.battlesMenu = Add("BattlesMenu", root, false);
		Label("BattlesTitle", menu.battlesMenu, "Battles");
	}

	void BuildGame()
	{
		GameController controller = Add("GameController", null, true).AddComponent<GameController>();
		controller.player = Add("Player", null, true).AddComponent<Player>();
		GameObject camera = Add("Main Camera", null, true);
		Camera.main = camera.AddComponent<Camera>();
		CameraMove move = camera.AddComponent<CameraMove>();
		move.targetPos = new Vector3(0, 3, -6);
		move.targetAngles = new Vector3(15, 0, 0);
		// KTCamera later sets this component's distance and height from the four values below.
		camera.AddComponent<SmoothFollow>().enabled = false;
		KTCamera ktCamera = camera.AddComponent<KTCamera>();
		ktCamera.backDistance = 6;
		ktCamera.backHeight = 3;
		ktCamera.topDistance = 2;
		ktCamera.topHeight = 12;
		GameObject effects = Add("Effects", null, true);
		effects.AddComponent<EffectsHandler>().rainEffects = new GameObject[] { Add("Rain_1", effects, false), Add("Rain_2", effects, false) };
		GameObject root = Add("UI Root", null, true);
		clickHandler = Add("ClickHandler", root, true);
		clickHandler.AddComponent<GameplayClickHandler>();
		// The panel starts hidden, so its labels, stars and buttons show only once it is
		// activated.
		AdventuresPanel panel = Add("AdventuresPanel", root, false).AddComponent<AdventuresPanel>();
		controller.adventuresPanel = panel;
		panel.titleLabel = Label("TitleLabel", panel.gameObject, "");
		panel.headingLabel = Label("HeadingLabel", panel.gameObject, "");
		panel.descriptionLabel = Label("DescriptionLabel", panel.gameObject, "");
		panel.stars = new UISprite[3];
		for (int i = 0; i < panel.stars.Length; i++)
		{
			panel.stars[i] = Add("Star_" + (i + 1), panel.gameObject, true).AddComponent<UISprite>();
			panel.stars[i].spriteName = "Star";
		}
		panel.restartButton = Add("RestartButton", panel.gameObject, true).AddComponent<UIButton>();
		panel.homeButton = Add("HomeButton", panel.gameObject, true).AddComponent<UIButton>();
		panel.playButton = Add("PlayButton", panel.gameObject, true).AddComponent<UIButton>();
		controller.pausePanel = Add("PausePanel", root, false);
		Label("PausedLabel", controller.pausePanel, "Paused");
		controller.gameOverPanel = Add("GameOverPanel", root, false);
		Label("GameOverLabel", controller.gameOverPanel, "Game Over");
	}

	GameObject Add(string name, GameObject parent, bool active)
	{
		GameObject o = new GameObject(name);
		o.transform.parent = parent == null ? null : parent.transform;
		o.SetActive(active);
		// Show and SendToShown follow this creation order, so each parent comes before its
		// children.
		objects.Add(o);
		return o;
	}

	UILabel Label(string name, GameObject parent, string text)
	{
		UILabel label = Add(name, parent, true).AddComponent<UILabel>();
		label.text = text;
		return label;
	}

	List<GameObject> objects = new List<GameObject>();
	GameObject clickHandler;
}
