// The host's part of Unity for this game: builds in C# the objects that each scene of the game holds,
// wires them as the scenes did, and registers the scenes with the engine stand-in. The art and the
// sounds are blank placeholders that carry only a name (and a sound's length).
using System;
using System.Collections;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Each builder below runs when its scene loads and fills the scene by creating objects and setting
/// component fields directly in code.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Must run before the first Engine.LoadScene, as the Player constructor does; "scene_gameplay"
	/// is also the name GUIMainMenuController passes to Loading.LoadScene.
	/// </summary>
	public static void Register()
	{
		Engine.RegisterScene("scene_splash", Splash);
		Engine.RegisterScene("scene_mainmenu", MainMenu);
		Engine.RegisterScene("scene_gameplay", Gameplay);
	}

	/// <summary>
	/// Builds the tagged Environment, XMLReader and MusicController objects; MainMenu, Gameplay and
	/// GUIMainMenuController look these up by tag instead of building their own, so they rely on
	/// this scene having run first.
	/// </summary>
	private static void Splash()
	{
		GameObject environment = new GameObject("Environment");
		environment.tag = "Environment";
		GameObject xml = Child("XMLReader", environment.transform);
		xml.tag = "XMLReader";
		// Resources.Load("Album") supplies the TextAsset that AlbumXml parses into its stage and
		// level data.
		xml.AddComponent<AlbumXml>().xmlFile = (TextAsset)Resources.Load("Album");
		GameObject music = Child("MusicController", environment.transform);
		music.tag = "MusicController";
		music.AddComponent<AudioSource>().loop = true;
		// The order of musics matters: GUIMainMenuController plays index 0, the menu music; each
		// clip lasts 120 s, which is 5,292,000 samples at 44100 Hz.
		music.AddComponent<MusicController>().musics = new AudioClip[] { Sound("Music.Menu", 120), Sound("Music.Gameplay", 120) };
		// Added after the album so that the album has read its XML when the environment needs it.
		environment.AddComponent<EnvironmentController>();

		GameObject gui = new GameObject("GUI");
		// A null container places the splash on the whole screen, centred at 50,50 with 100 by 100
		// percent.
		GUITextureClip splash = Gui<GUITextureClip>("Splash", gui.transform, null, 50, 50, 100, 100, null);
		splash.textures = new Texture2D[] { Art("Splash.0"), Art("Splash.1") };
		gui.AddComponent<GUIRender>().panel = splash;
		SplashScreen screen = gui.AddComponent<SplashScreen>();
		// In Unity the splash animation's end event calls LoadMainMenu.
		screen.StartCoroutine(After(2, screen.LoadMainMenu));
	}

	/// <summary>
	/// Waits on game time, so under Player's 0.02 s frames a wait of 2 s ends after about 100
	/// frames before the action runs.
	/// </summary>
	private static IEnumerator After(float seconds, Action action)
	{
		yield return new WaitForSeconds(seconds);
		action();
	}

	private static void MainMenu()
	{
		// GuiRoot returns the GUI object with a full-screen Menu panel; root is that panel and
		// parents the menu's elements below.
		GameObject gui = GuiRoot("Menu");
		GUIContainer root = gui.GetComponent<GUIRender>().panel as GUIContainer;

		// Stages and Levels share the centre of the screen; the ids Stages.Open and Levels.Open
		// each show one and hide the other, and Levels starts hidden, so one of the two is visible
		// at a time.
		GUIScrollView stages = Gui<GUIScrollView>("Stages", root.transform, root, 50, 50, 100, 70, null);
		// Touches count only over the scroll view's own rect, centred and 100 by 70 percent.
		stages.touchRegion = stages.rect;
		stages.horizontalMargin = 10;
		Visible(stages, "Stages.Open", true);
		Visible(stages, "Levels.Open", false);
		GUIContainer levels = Gui<GUIContainer>("Levels", root.transform, root, 50, 50, 100, 100, null);
		levels.isVisible = false;
		Visible(levels, "Stages.Open", false);
		Visible(levels, "Levels.Open", true);
		GUITableView table = Gui<GUITableView>("LevelTable", levels.transform, levels, 50, 45, 90, 60, null);
		table.columns = 2;
		table.horizontalMargin = 5;
		table.internalAnchor = GUIComponent.AnchorType.Center;
		// Back, Sound and Music report to the gui object, whose GUIMainMenuController dispatches
		// on these exact names, so renaming one breaks its branch.
		Button("Back", levels, 12, 90, 16, 10, gui);
		Toggle("Sound", root, 76, 92, 14, 10, gui);
		Toggle("Music", root, 92, 92, 14, 10, gui);

		// The tutorial takes zOrder 200, below Loading's 255; TutorialController gets the menu's
		// GUI object.
		GUIContainer tutorial = Gui<GUIContainer>("Tutorial", root.transform, root, 50, 50, 0, 0, null);
		tutorial.zOrder = 200;
		tutorial.gameObject.AddComponent<GUIEventAnimator>();
		tutorial.gameObject.AddComponent<TutorialController>().mainMenuController = gui;
		PlaySound(tutorial.transform, "Sound.Tutorial.Click", Sound("Tutorial.Click", 1));
		// HandleMessage treats Button_Tutorial_3 as the last page's button, so with four pages i
		// ends at 3; adding or removing a page means changing that branch too.
		string[] pages = { "Swipe a row or a column to shift it", "Put the photo back together", "Fewer moves and less time give more stars", "Stars unlock the next level" };
		for (int i = 0; i < pages.Length; i++)
		{
			// Painted by the tutorial but placed on the whole screen.
			GUIContainer page = Gui<GUIContainer>("Tutorial_" + i, tutorial.transform, null, 50, 50, 80, 80, pages[i]);
			page.isVisible = false;
			// Each page starts hidden and answers to its own ids, for page 2
			// Tutorial.Screen.2.Visible and Tutorial.Screen.2.Invisible; GUIMainMenuController
			// calls Tutorial.Screen.0.Visible on a first play.
			Visible(page, "Tutorial.Screen." + i + ".Visible", true);
			Visible(page, "Tutorial.Screen." + i + ".Invisible", false);
			Button("Button_Tutorial_" + i, page, 50, 85, 30, 12, tutorial.gameObject);
		}
		Loading loading = MakeLoading(root);

		// A stage tile template with no parent, made a prefab; GUIMainMenuController instantiates
		// one per stage, and HandleMessage finds the tile as a button's parent, so Button must
		// stay a direct child of the tile.
		GUIContainer stageTile = Gui<GUIContainer>("StageTile", null, null, 50, 50, 40, 90, null);
		StagePrefab stagePrefab = stageTile.gameObject.AddComponent<StagePrefab>();
		stagePrefab.cover = Gui<GUITexture2D>("Cover", stageTile.transform, stageTile, 50, 50, 90, 90, null);
		stagePrefab.lockImage = Gui<GUITexture2D>("Lock", stageTile.transform, stageTile, 50, 50, 40, 40, null);
		stagePrefab.lockImage.texture = Art("Lock");
		stagePrefab.button = Button("Button", stageTile, 50, 50, 90, 90, null);
		Engine.MakePrefab(stageTile.gameObject);

		GUIContainer levelTile = Gui<GUIContainer>("LevelTile", null, null, 0, 0, 40, 90, null);
		LevelPrefab levelPrefab = levelTile.gameObject.AddComponent<LevelPrefab>();
		levelPrefab.cover = Gui<GUITexture2D>("Cover", levelTile.transform, levelTile, 50, 40, 90, 70, null);
		levelPrefab.lockImage = Gui<GUITexture2D>("Lock", levelTile.transform, levelTile, 50, 40, 40, 40, null);
		levelPrefab.lockImage.texture = Art("Lock");
		levelPrefab.button = Button("Play", levelTile, 50, 40, 90, 70, null);
		levelPrefab.starsContainer = Gui<GUIContainer>("Stars", levelTile.transform, levelTile, 50, 88, 90, 20, null);
		// Star centres fall at 20, 50 and 80 percent of the Stars container (20 + 30 * i), each 25
		// percent wide.
		levelPrefab.stars = new GUITexture2D[3];
		for (int i = 0; i < 3; i++)
			levelPrefab.stars[i] = Gui<GUITexture2D>("Star_" + i, levelPrefab.starsContainer.transform, levelPrefab.starsContainer, 20 + 30 * i, 50, 25, 90, null);
		levelPrefab.goldStarTexture = Art("Star.Gold");
		levelPrefab.silverStarTexture = Art("Star.Silver");
		Engine.MakePrefab(levelTile.gameObject);

		// Start reads xmlReader, the scroll view, the table and both prefabs, so each of them is
		// set here.
		GUIMainMenuController controller = gui.AddComponent<GUIMainMenuController>();
		controller.guiRoot = gui;
		controller.loadingBehaviour = loading;
		controller.xmlReader = GameObject.FindGameObjectWithTag("XMLReader").GetComponent<AlbumXml>();
		controller.stageScrollView = stages;
		controller.levelTableView = table;
		controller.stagePrefab = stageTile.gameObject;
		controller.levelPrefab = levelTile.gameObject;
	}

	private static void Gameplay()
	{
		GameObject cameraObject = new GameObject("Main Camera");
		Camera camera = cameraObject.AddComponent<Camera>();
		camera.orthographicSize = 0.5f;
		// Looks down on the board: screen right is world -x and screen up world -z.
		cameraObject.transform.position = new Vector3(0, 10, 0);
		cameraObject.transform.rotation = Quaternion.Euler(90, 180, 0);

		GameObject background = new GameObject("Background");
		background.AddComponent<GUITexture>().texture = Art("Background");
		background.AddComponent<GUI3DBackground>();

		GameObject gui = GuiRoot("Gameplay");
		GUIContainer root = gui.GetComponent<GUIRender>().panel as GUIContainer;
		PlaySound(gui.transform, "Sound.Preview.Click", Sound("Preview.Click", 0.3f));
		// The fanfare shares the id Lvl.Open with the action that shows LevelComplete, and
		// Lvl.Sound.Stop fades it out over 0.5.
		GameObject fanfare = PlaySound(gui.transform, "Lvl.Open", Sound("Fanfare", 3));
		fanfare.AddComponent<GUIActionStopSound>().id = "Lvl.Sound.Stop";
		fanfare.GetComponent<GUIActionStopSound>().fadeOut = 0.5f;

		// Pause, Button_Preview and the buttons and toggles below report to the gui object, which
		// gets GUIGameplayController further down.
		Button("Pause", root, 10, 6, 16, 10, gui);
		Button("Button_Preview", root, 90, 6, 16, 10, gui);
		TimeController time = Gui<GUILabel>("Time", root.transform, root, 50, 5, 20, 8, "Time: 00:00").gameObject.AddComponent<TimeController>();
		// The label text matches what MovesController.SetMoves writes for a count of 0, so it
		// reads the same before the first move.
		MovesController moves = Gui<GUILabel>("Moves", root.transform, root, 50, 95, 20, 8, "Moves: 0").gameObject.AddComponent<MovesController>();

		GUITexture2D preview = Gui<GUITexture2D>("Preview", root.transform, root, 50, 50, 80, 80, null);
		preview.isVisible = false;
		// Preview, PauseMenu and LevelComplete take zOrder 150, 160 and 170, and Loading takes
		// 255.
		preview.zOrder = 150;
		PreviewController previewController = preview.gameObject.AddComponent<PreviewController>();
		Popup(preview, "Preview.Popup");

		GUIContainer pause = Gui<GUIContainer>("PauseMenu", root.transform, root, 50, 50, 60, 80, "Pause");
		pause.isVisible = false;
		pause.zOrder = 160;
		Visible(pause, "PauseMenu.Open", true);
		Visible(pause, "PauseMenu.Close", false);
		// Popup grows each button from 80 to 100 percent of its size; Resume goes from 48 by 11.2
		// to 60 by 14.
		Popup(Button("Resume", pause, 50, 20, 60, 14, gui), "Pause.Button.Resume.Popup");
		Popup(Button("Restart", pause, 50, 38, 60, 14, gui), "Pause.Button.Restart.Popup");
		Popup(Button("MainMenu", pause, 50, 56, 60, 14, gui), "Pause.Button.MainMenu.Popup");
		Toggle("Sound", pause, 30, 80, 30, 14, gui);
		Toggle("Music", pause, 70, 80, 30, 14, gui);

		GUIContainer complete = Gui<GUIContainer>("LevelComplete", root.transform, root, 50, 50, 70, 90, null);
		complete.isVisible = false;
		complete.zOrder = 170;
		Visible(complete, "Lvl.Open", true);
		Visible(complete, "Lvl.Close", false);
		LevelCompleteController levelComplete = complete.gameObject.AddComponent<LevelCompleteController>();
		levelComplete.lvlTitle = Gui<GUILabel>("Title", complete.transform, complete, 50, 10, 80, 12, "Level");
		levelComplete.stars = new StarController[3];
		for (int i = 0; i < 3; i++)
		{
			// Star centres at 30, 50 and 70 percent across (30 + 20 * i), each given both star
			// textures.
			StarController star = Gui<GUITexture2D>("Star_" + i, complete.transform, complete, 30 + 20 * i, 32, 15, 20, null).gameObject.AddComponent<StarController>();
			star.goldStarTexture = Art("Star.Gold");
			star.silverStarTexture = Art("Star.Silver");
			levelComplete.stars[i] = star;
		}
		levelComplete.nextButton = Button("Next", complete, 50, 56, 50, 12, gui);
		Popup(levelComplete.nextButton, "Lvl.Next.Popup");
		Popup(Button("Restart", complete, 50, 72, 50, 12, gui), "Lvl.Restart.Popup");
		Popup(Button("MainMenu", complete, 50, 88, 50, 12, gui), "Lvl.Menu.Popup");
		Loading loading = MakeLoading(root);

		GameObject piece = new GameObject("Piece");
		// Player.TileAt raycasts onto pieces and reads mainTextureOffset from the hit collider's
		// renderer, which Piece.SetPiece sets, so the prefab needs both the BoxCollider and the
		// Renderer.
		piece.AddComponent<Renderer>().sharedMaterial = new Material();
		piece.AddComponent<BoxCollider>();
		piece.AddComponent<Piece>();
		Engine.MakePrefab(piece);

		GameObject board = new GameObject("Board");
		// Player.CellPoint takes the board's corners as position plus or minus half of localScale,
		// so the board is 1 wide and 0.8 deep; on a 4 by 4 level a cell is 0.25 by 0.2.
		board.transform.localScale = new Vector3(1, 1, 0.8f);
		board.AddComponent<Renderer>().sharedMaterial = new Material();
		board.AddComponent<AudioSource>().clip = Sound("Slide", 0.6f);
		board.AddComponent<GUI3DComponent>().guiCamera = camera;
		MatrixGame matrix = board.AddComponent<MatrixGame>();
		matrix.movesController = moves;
		matrix.prefabPiece = piece;
		matrix.thickness = 0.05f;
		board.AddComponent<InputSlide>().mainCamera = camera;

		AlbumXml album = GameObject.FindGameObjectWithTag("XMLReader").GetComponent<AlbumXml>();
		// GameController and GUIGameplayController each hold the other, so both are created before
		// either block of fields is filled.
		GameController game = new GameObject("GameController").AddComponent<GameController>();
		GUIGameplayController controller = gui.AddComponent<GUIGameplayController>();
		game.xmlReader = album;
		game.gameMatrix = matrix;
		game.guiController = controller;
		game.movesController = moves;
		game.timeControler = time;
		game.levelCompleteController = levelComplete;
		controller.guiRoot = gui;
		controller.loadingBehaviour = loading;
		controller.timeController = time;
		controller.previewController = previewController;
		controller.levelController = levelComplete;
		controller.xmlReader = album;
		controller.gameController = game;
	}

	// The GUI root: a full-screen panel painted by GUIRender, its actions and sounds, and the click
	// sound.
	private static GameObject GuiRoot(string panel)
	{
		GameObject gui = new GameObject("GUI");
		// The panel is a child of gui and has no container, so it spans the whole screen.
		gui.AddComponent<GUIRender>().panel = Gui<GUIContainer>(panel, gui.transform, null, 50, 50, 100, 100, null);
		gui.AddComponent<GUIEventAnimator>();
		// GUIMainMenuController gets AudioController and GUIEventAnimator from this object and
		// calls "Sound.Button.Click" through the animator, so the click action sits here under the
		// root.
		gui.AddComponent<AudioController>();
		PlaySound(gui.transform, "Sound.Button.Click", Sound("Click", 1));
		return gui;
	}

	// A full-screen panel that "Loading.Anim" fades in.
	private static Loading MakeLoading(GUIContainer root)
	{
		GUIContainer screen = Gui<GUIContainer>("Loading", root.transform, root, 50, 50, 100, 100, "Loading");
		screen.zOrder = 255;
		// Starts fully transparent, and Player.Show skips draws with alpha 0, so the screen stays
		// unlisted until the fade raises it.
		screen.color = new Color(0, 0, 0, 0);
		screen.gameObject.AddComponent<GUIEventAnimator>();
		GUIActionInterpolateColor fade = screen.gameObject.AddComponent<GUIActionInterpolateColor>();
		fade.id = "Loading.Anim";
		// Keys (0,0) and (1,1) with tangents of 1 make a straight ramp: halfway through, the curve
		// value is 0.5.
		fade.normalizedCurve = new AnimationCurve(new Keyframe(0, 0, 1, 1), new Keyframe(1, 1, 1, 1));
		return screen.gameObject.AddComponent<Loading>();
	}

	private static GameObject Child(string name, Transform parent)
	{
		GameObject gameObject = new GameObject(name);
		// A null parent leaves the object at the root of the scene.
		gameObject.transform.parent = parent;
		return gameObject;
	}

	// A GUI component centred at x, y, sized in percent of its container; text goes to its content.
	private static T Gui<T>(string name, Transform parent, GUIContainer container, float x, float y, float width, float height, string text) where T : GUIComponent
	{
		T component = Child(name, parent).AddComponent<T>();
		component.container = container;
		// The rect holds a centre and a size in percent, read through the Center anchor.
		component.rect = new Rect(x, y, width, height);
		component.anchor = GUIComponent.AnchorType.Center;
		// Only types with a public field named content get one; each component gets its own
		// GUIContent, which Player.Owner relies on when matching draws to components.
		FieldInfo content = typeof(T).GetField("content");
		if (content != null)
			content.SetValue(component, new GUIContent(text));
		return component;
	}

	private static GUIButton Button(string name, GUIContainer container, float x, float y, float width, float height, GameObject handler)
	{
		// A button's name is both its label and the NAME that Player's tap command finds.
		GUIButton button = Gui<GUIButton>(name, container.transform, container, x, y, width, height, name);
		button.handler = handler;
		return button;
	}

	private static void Toggle(string name, GUIContainer container, float x, float y, float width, float height, GameObject handler)
	{
		Gui<GUIToggle>(name, container.transform, container, x, y, width, height, name).handler = handler;
	}

	private static void Visible(GUIComponent target, string id, bool visible)
	{
		// One object may carry several of these, each answering to its own id.
		GUIActionSetVisible action = target.gameObject.AddComponent<GUIActionSetVisible>();
		action.id = id;
		action.visible = visible;
	}

	private static void Popup(GUIComponent target, string id)
	{
		GUIActionInterpolateSize popup = target.gameObject.AddComponent<GUIActionInterpolateSize>();
		popup.id = id;
		popup.usePredefinedInterpolationType = true;
		popup.interpolationType = GUIActionInterpolate.InterpolationType.PopUp;
		popup.length = 300;
		popup.fromSize = new Vector2(target.rect.width * 0.8f, target.rect.height * 0.8f);
		popup.toSize = new Vector2(target.rect.width, target.rect.height);
	}

	private static GameObject PlaySound(Transform parent, string id, AudioClip clip)
	{
		// The object is named by the id and returned so a caller can add more actions, as Gameplay
		// does for the fanfare's stop.
		GameObject gameObject = Child(id, parent);
		GUIActionPlaySound action = gameObject.AddComponent<GUIActionPlaySound>();
		action.id = id;
		action.clip = clip;
		return gameObject;
	}

	private static Texture2D Art(string name)
	{
		Texture2D texture = new Texture2D(1, 1);
		texture.name = name;
		return texture;
	}

	private static AudioClip Sound(string name, float seconds)
	{
		// Mono at 44100 Hz; the sample count truncates seconds * 44100, so 0.3 s gives 13230
		// samples.
		return AudioClip.Create(name, (int)(seconds * 44100), 1, 44100, false);
	}
}
