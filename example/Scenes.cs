// The host's part of the game's two scenes: each is built in code with the objects that its scripts'
// fields and look-ups need, set as the inspector would set them. This is not an engine scene file;
// art is blank. Prefabs wait under an inactive "Prefabs" object, out of the scene's look-ups.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	public static void Register()
	{
		// These names must match those passed to SceneManager.LoadScene, since Engine.Frame looks
		// up the pending name in this table.
		Engine.Register("Main_Menu", MainMenu);
		Engine.Register("SmallCity (Touch)", SmallCity);
	}

	static GameObject Make(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
	{
		// Constructing a GameObject already adds it to Engine.objects, so every object made here
		// becomes part of the scene being built.
		GameObject g = new GameObject(name) { tag = tag };
		g.transform.SetParent(parent?.transform);
		// An inactive object keeps itself and all its children out of activeInHierarchy, and so
		// out of Frame's calls and out of GameObject.Find.
		g.SetActive(active);
		return g;
	}

	static Text MakeText(string name, GameObject parent, string text = "")
	{
		Text t = Make(name, parent).AddComponent<Text>();
		t.text = text;
		return t;
	}

	static Image MakeBar(string name, GameObject parent)
	{
		Image bar = Make(name, parent).AddComponent<Image>();
		bar.fillAmount = 0f;
		return bar;
	}

	static GameObject LoadingPanel(GameObject prefabs)
	{
		// The panel sits under the inactive Prefabs object, so its Loading behaviour never runs
		// until a copy is instantiated.
		GameObject panel = Make("LoadingPanel", prefabs);
		panel.AddComponent<Loading>();
		return panel;
	}

	static void MainMenu()
	{
		GameObject canvas = Make("Canvas");
		GameObject prefabs = Make("Prefabs", active: false);
		MainMenuScript menu = Make("MainMenu").AddComponent<MainMenuScript>();
		menu.ExitPanel = Make("ExitPanel", canvas, false);
		menu.LoadingPrefab = LoadingPanel(prefabs);
		menu.CanvasObj = canvas;

		GameObject player = Make("PlayerModel");
		// Tagged MainCamera so that Camera.main finds this object's Camera while it is active.
		GameObject camera = Make("MenuCamera", tag: "MainCamera");
		camera.transform.position = new Vector3(0f, 3f, -10f);
		camera.AddComponent<Camera>();
		camera.AddComponent<MoveCamera>().Player = player;

		GameObject fps = Make("FPS");
		fps.AddComponent<RFX4_FPS>();
		fps.AddComponent<FPSTarget>();
		GameObject reflection = Make("Reflection");
		reflection.AddComponent<ReflectionProbe>();
		reflection.AddComponent<RFX4_RealtimeReflection>();
		Make("Ads").AddComponent<AdsPlugin>();
	}

	static void SmallCity()
	{
		GameObject canvas = Make("Canvas");
		GameObject prefabs = Make("Prefabs", active: false);
		Make("GameManager").AddComponent<GameManager>();
		Make("Ads").AddComponent<AdsPlugin>();

		GameObject objectivePanel = Make("ObjectivePanel", canvas, false);
		Text objective = MakeText("Objective", objectivePanel);
		GameObject pausePanel = Make("PausePanel", canvas, false);
		GameObject winPanel = Make("WinPanel", canvas, false);
		GameObject failPanel = Make("FailPanel", canvas, false);

		FuelSystem fuel = Make("FuelSystem").AddComponent<FuelSystem>();
		fuel.fuelIndicatorSld = Make("FuelSlider", canvas).AddComponent<Slider>();
		fuel.fuelIndicatorSld.maxValue = 100f;
		fuel.fuelIndicatorTxt = MakeText("FuelText", canvas);
		fuel.CashText = MakeText("CashText", canvas);
		fuel.fuelPanel = Make("FuelPanel", canvas, false);

		// Both named and tagged MainCamera. The buttons, player damage, combat, mission zones,
		// parking and cut scene all receive this one object.
		GameObject mainCamera = Make("MainCamera", tag: "MainCamera");
		mainCamera.AddComponent<Camera>();
		mainCamera.AddComponent<PlayerCamera>();
		mainCamera.AddComponent<SmoothFollow>();

		ButtonHandler buttons = Make("Buttons").AddComponent<ButtonHandler>();
		buttons.ObjectivePanel = objectivePanel;
		buttons.PausePanel = pausePanel;
		buttons.WinPanel = winPanel;
		buttons.FailPanel = failPanel;
		buttons.LoadingPrefab = LoadingPanel(prefabs);
		buttons.CanvasObj = canvas;
		buttons.Maincamera = mainCamera;

		GameObject player = Make("Player", tag: "Player");
		player.AddComponent<Animator>();
		player.AddComponent<Rigidbody>();
		player.AddComponent<CapsuleCollider>();
		ApplyDamage damage = player.AddComponent<ApplyDamage>();
		damage.PunchPrefab = Make("PunchEffect", prefabs);
		// PunchPosition, KickPosition and HadukenPosition are children of Player, so they go
		// inactive along with it.
		damage.PunchPosition = Make("PunchPosition", player);
		damage.PunchMusic = player.AddComponent<AudioSource>();
		damage.KickPrefab = Make("KickEffect", prefabs);
		damage.KickPosition = Make("KickPosition", player);
		// Kicks and punches share one AudioSource.
		damage.KickMusic = damage.PunchMusic;
		damage.HadukenPrefab = Make("HadukenBlast", prefabs);
		damage.HadukenPos = Make("HadukenPosition", player);
		damage.fpsCam = mainCamera.GetComponent<Camera>();

		CombatScript combat = Make("Combat").AddComponent<CombatScript>();
		combat.Player = player;
		combat.PlayerBody = Make("Body", player);
		combat.PlayerHealth = MakeBar("PlayerHealth", canvas);
		// FlySit and FlyAnt start inactive under the player, and FlyDownButton starts hidden while
		// FlyButton shows.
		combat.FlySit = Make("FlySit", player, false);
		combat.FlySit.AddComponent<Animator>();
		combat.FlyAnt = Make("FlyAnt", player, false);
		combat.MainCamera = mainCamera;
		combat.FlyButton = Make("FlyButton", canvas);
		combat.FlyDownButton = Make("FlyDownButton", canvas, false);

		// The car gets tag playerCar and a plain Collider. At x = 10 it is 10 units from the
		// player, which stays at the origin.
		GameObject car = Make("Car", tag: "playerCar");
		car.transform.position = new Vector3(10f, 0f, 0f);
		car.AddComponent<Collider>();

		GameObject enemies = Make("Enemies");
		// Enemy1 starts 0.5 units from the player and Enemy2 10 units, since the player stands at
		// the origin, so Vector3.Distance gives 0.5 and 10.
		Enemy("Enemy1", enemies, player, new Vector3(0f, 0f, 0.5f));
		Enemy("Enemy2", enemies, player, new Vector3(0f, 0f, 10f));

		// Tagged Human and placed 30 units from the player, with Health and a CapsuleCollider like
		// the player's.
		GameObject civilian = Make("Civilian", tag: "Human");
		civilian.transform.position = new Vector3(30f, 0f, 0f);
		civilian.AddComponent<Animator>();
		civilian.AddComponent<Health>();
		civilian.AddComponent<CutSceneScript>();
		civilian.AddComponent<CapsuleCollider>();

		LevelIndication indication = Make("LevelIndication").AddComponent<LevelIndication>();
		indication.LoadingWin = Make("LevelLoading", canvas, false);
		// The bar and the percent text are children of the inactive LevelLoading panel, so they
		// show only once that panel is activated.
		indication.imageComp = MakeBar("LevelBar", indication.LoadingWin);
		indication.text = MakeText("LevelPercent", indication.LoadingWin);

		// Zones "1" and "2" index element 1 and 2; LevelData's random level indexes 0 or 1.
		GameObject passenger = Make("PassengerPrefab", prefabs);
		passenger.AddComponent<Animator>();
		// Three points of each kind are made. The cut scene points are active roots, while the
		// standing points are inactive.
		GameObject[] cutScenePoints = Enumerable.Range(0, 3).Select(i => Make("CutScenePoint" + i)).ToArray();
		GameObject[] standingPoints = Enumerable.Range(0, 3).Select(i => Make("StandingPoint" + i, active: false)).ToArray();
		DriveVehicle driveVehicle = car.AddComponent<DriveVehicle>();
		// The two zones share one passenger prefab, camera, panels, objective text, car and
		// DriveVehicle, so state set on these through one zone is seen by the other.
		foreach (string zoneName in new[] { "1", "2" })
		{
			MissionStart zone = Make(zoneName).AddComponent<MissionStart>();
			zone.StandingPersnWbreafcase = passenger;
			zone.Maincam = mainCamera;
			zone.WinPanel = winPanel;
			zone.levelIndication = indication;
			zone.ObjecticePanel = objectivePanel;
			zone.ObjectivText = objective;
			zone.CutScenePoint = cutScenePoints;
			zone.target = car.transform;
			zone.driveVehicle = driveVehicle;
		}

		CarParking parking = Make("CarParking").AddComponent<CarParking>();
		parking.StandingPersnWbreafcase = passenger;
		parking.StandingPersonPoint = standingPoints;
		parking.Maincam = mainCamera;
		parking.WinPanel = winPanel;

		LevelData data = Make("LevelData").AddComponent<LevelData>();
		data.Levels = new[] { Make("Level0"), Make("Level1") };
		data.LevelsIndication = Make("LevelsIndication", canvas);

		LevelHandler level = Make("LevelHandler").AddComponent<LevelHandler>();
		level.PlayerPosition = player;
		// _HasEnemies and _HasTimer are both on, with the Enemies root and the hidden Timer bar to
		// match.
		level._HasEnemies = true;
		level.EnemiesObject = enemies;
		level.ObjectivePanel = objectivePanel;
		level.PausePanel = pausePanel;
		level.WinPanel = winPanel;
		level.FailPanel = failPanel;
		level.LoadingWin = Make("WinLoading", canvas, false);
		level.imageComp = MakeBar("WinBar", level.LoadingWin);
		level.text = MakeText("WinPercent", level.LoadingWin);
		level._HasTimer = true;
		level.Timerstart = Make("Timer", canvas, false);
		level.imageCompTimer = MakeBar("TimerBar", level.Timerstart);
		level.speedTimer = 0.01f;
		// The objective line lives under the inactive Objectives object, so Show lists it only
		// once that object is activated.
		level.ObjectiveText = MakeText("ObjectiveText", Make("Objectives", canvas, false), "Pick up the passenger at a mission zone and park at the spot.");
		level.Objective = objective;
		// ParticleEffect is an inactive root, and WinPoint is an active root that carries
		// LevelWin.
		level.ParticleEffect = Make("ParticleEffect", active: false);
		level.WinPoint = Make("WinPoint");
		level.WinPoint.AddComponent<LevelWin>();
		level.carParking = parking;

		GameObject cutScene = Make("Passenger");
		cutScene.AddComponent<Animator>();
		AnimationEvents events = cutScene.AddComponent<AnimationEvents>();
		events.WinPanel = winPanel;
		events.Maincam = mainCamera;
		// The cut scene's passenger is its own StandingPersnWbreafcase, unlike the zones and
		// parking, which get the inactive prefab.
		events.StandingPersnWbreafcase = cutScene;
	}

	static void Enemy(string name, GameObject parent, GameObject player, Vector3 position)
	{
		// Each enemy is tagged enemy and sits under the Enemies root. It gets Health, a plain
		// Collider and an EnemyAI aimed at the player.
		GameObject enemy = Make(name, parent, tag: "enemy");
		enemy.transform.position = position;
		enemy.AddComponent<Animator>();
		enemy.AddComponent<Health>();
		enemy.AddComponent<Collider>();
		EnemyAI ai = enemy.AddComponent<EnemyAI>();
		ai.Player = player;
		ai.target = player.transform;
	}
}
