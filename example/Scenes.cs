/*
 * Builds the four scenes in code: Register gives Engine one builder per scene index, and each
 * builder creates GameObjects, adds the game's components through Add and wires their references
 * by hand. Add fills public asset fields by reflection, so the scripts find non-null textures,
 * sounds, styles and skins. Objects meant to start hidden are wired first and deactivated last.
 */
using System.Reflection;
using UnityEngine;

/// <summary>
/// The game's four scenes, as the scene files would hold them. Every public texture, sound,
/// style and skin gets a blank placeholder named after its field; every skin has 3 custom styles.
/// </summary>
public static class Scenes {
	/// <summary>
	/// Each name is registered below with its own index, so Program's load command can reach a
	/// scene either way, as "load 2" or "load Game".
	/// </summary>
	public static readonly string[] names = { "MainMenu", "Shop", "Game", "Store" };

	public static void Register()
	{
		Engine.AddScene(0, names[0], MainMenu);
		Engine.AddScene(1, names[1], Shop);
		Engine.AddScene(2, names[2], Game);
		Engine.AddScene(3, names[3], Store);
	}

	static void MainMenu()
	{
		Add<ui_MainMenu>("MainMenu").musicObj = new GameObject("Music");
	}

	static void Shop()
	{
		Add<store_uiScript>("Shop").gameObject.AddComponent<AudioSource>();
	}

	static void Game()
	{
		GameObject player = new GameObject("Player");
		player.AddComponent<InputControl>();
		player.AddComponent<FPSPlayer>();
		GameObject mainCamera = new GameObject("Main Camera");
		mainCamera.AddComponent<Camera>();
		mainCamera.AddComponent<CameraKick>().playerObj = player;

		GameObject finished = Add<Finished>("Finished").gameObject;
		GameObject over = Add<Over>("Over").gameObject;
		GUIManager gui = Add<GUIManager>("GUIManager");
		// GUIManager activates these two when GameManager reports COMPLETE or FAILED, so they must
		// be the same objects that the buttons script gets below.
		gui.FinishedInstance = finished;
		gui.OverInstance = over;

		GameManager manager = Add<GameManager>("GameManager");
		manager.receverObj = gui.gameObject;
		manager.playerObj = player;

		EnemySpawner spawner = Add<EnemySpawner>("EnemySpawner");
		spawner.spawnPoints = new Transform[] { new GameObject("SpawnPoint1").transform, new GameObject("SpawnPoint2").transform };
		spawner.spawnPoints[0].position = new Vector3(-20, 0, 40);
		spawner.spawnPoints[1].position = new Vector3(20, 0, 40);
		spawner.enemyPrefabs = new GameObject[] { Add<AI>("Soldier").gameObject, Add<AI>("Sniper").gameObject };
		spawner.wapoints = new AutoWayPoint[] { Add<AutoWayPoint>("WayPoint1"), Add<AutoWayPoint>("WayPoint2") };

		Add<PlayScreen>("PlayScreen");
		fps_joystick joystick = Add<fps_joystick>("Joystick");
		joystick.player = player.transform;
		ui_buttonsInGame buttons = Add<ui_buttonsInGame>("ButtonsInGame");
		buttons.player = player.transform;
		buttons.joystickObject = joystick;
		buttons.enemyManager = spawner.gameObject;
		buttons.FinishedInstance = finished;
		buttons.OverInstance = over;

		// Deactivated only after every reference is set. While they are inactive, Program's send
		// command skips their buttons, because it checks that each parent is active.
		finished.SetActive(false);
		over.SetActive(false);
	}

	static void Store()
	{
		string[] items = { GameData.KNIFE, GameData.KATANA, GameData.MI911, GameData.AK47, GameData.SINPER_AK47,
			GameData.SHORTGUN, GameData.M4, GameData.MP5, GameData.ARMOR, GameData.MEDI_KIT };
		// Parallel to items, with one price per item, so both arrays must keep the same length and
		// order. For example, AK47 at index 3 costs 500.
		int[] prices = { 50, 100, 150, 500, 800, 300, 600, 400, 500, 110 };

		Store store = Add<Store>("Store");
		store.items = new GameObject[items.Length];
		for (int i = 0; i < items.Length; i++) {
			StoreItem item = Add<StoreItem>(items[i]);
			item.gameObject.AddComponent<AudioSource>();
			item.itemName = items[i];
			item.itemPrice = prices[i];
			// Each item gets its own BUY child. A "send BUY" command messages the parents of every
			// shown BUY, so all ten StoreItems receive On_ButtonUp.
			item.button = Child("BUY", item.transform);
			store.items[i] = item.gameObject;
		}
		store.freeCoinScreen = Child("FreeCoins", store.transform);
		foreach (string name in new string[] { "NEXT", "PREV", "PLAY", "BACK", "FREE_COINS" }) {
			Child(name, store.transform);
		}
		// These sit under FreeCoins, which starts inactive, so sending VIDEO or CANCEL reaches
		// nothing until FreeCoins is shown.
		Child("VIDEO", store.freeCoinScreen.transform);
		Child("CANCEL", store.freeCoinScreen.transform);
		store.freeCoinScreen.SetActive(false);
	}

	// a new object under parent: the older shop's buttons are such objects
	static GameObject Child(string name, Transform parent)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent;
		return child;
	}

	static T Add<T>(string name) where T : Component, new()
	{
		T component = new GameObject(name).AddComponent<T>();
		// Only public instance fields of exactly these five types are filled. Fields of other
		// types, including subclasses of these, keep their defaults.
		foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public)) {
			if (field.FieldType == typeof(Texture2D)) {
				field.SetValue(component, new Texture2D { name = field.Name });
			} else if (field.FieldType == typeof(AudioClip)) {
				field.SetValue(component, new AudioClip { name = field.Name });
			} else if (field.FieldType == typeof(GUIStyle)) {
				GUIStyle style = new GUIStyle();
				style.normal.background = new Texture2D { name = field.Name };
				field.SetValue(component, style);
			} else if (field.FieldType == typeof(Texture2D[])) {
				// One texture per weapon, named by field and index. A field called icons gets
				// icons0 through icons(maxWeapons-1).
				Texture2D[] textures = new Texture2D[GameData.maxWeapons];
				for (int i = 0; i < textures.Length; i++) {
					textures[i] = new Texture2D { name = field.Name + i };
				}
				field.SetValue(component, textures);
			} else if (field.FieldType == typeof(GUISkin)) {
				field.SetValue(component, new GUISkin { customStyles = new GUIStyle[] { new GUIStyle(), new GUIStyle(), new GUIStyle() } });
			}
		}
		return component;
	}
}
