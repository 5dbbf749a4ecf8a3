// The game's scenes, built in code from the game's own classes and wired as the scenes would wire
// them: a field that a scene would fill with an object of its own gets an object of the field's name.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// Start can run more than once; this flag makes the scenes register only on the first call.
	/// </summary>
	static bool registered;

	/// <summary>Registers the scenes in build order, loads scene 0 and runs its first frame.</summary>
	public static void Start()
	{
		if (!registered)
		{
			// Build order gives the indices: MainMenu is 0, the three vehicle menus are 1 to 3,
			// loading is 4 and the gameplay is 5. The three vehicle menus share one builder.
			Engine.AddScene(MainMenu, "MainMenu", "startMenu");
			Engine.AddScene(VehicleMenu, "MainMenu_Monster");
			Engine.AddScene(VehicleMenu, "MainMenu_SixBy6");
			Engine.AddScene(VehicleMenu, "MainMenu_Jeep");
			Engine.AddScene(Loading, "loading");
			Engine.AddScene(GamePlay, "GamePlay Waypoint");
			registered = true;
		}
		// Runs on every call, so each Start asks for the main menu again.
		Engine.Load(0);
		Engine.Frame();
	}

	/// <summary>
	/// x and z are local to the parent, because the parent is set before the position. y is always
	/// 0, and the active state is set last.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, bool active = true, float x = 0, float z = 0)
	{
		var g = new GameObject(name);
		if (parent) g.transform.SetParent(parent.transform);
		g.transform.localPosition = new Vector3(x, 0, z);
		g.SetActive(active);
		return g;
	}

	static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component
	{
		return Obj(name, parent, active).AddComponent<T>();
	}

	/// <summary>Each unset GameObject, UI, sound or material field gets one of the field's name, under the component.</summary>
	static T Wire<T>(T c, params string[] skip) where T : Component
	{
		// GetFields lists public fields only, static ones included; the check below skips the
		// static ones.
		foreach (var f in c.GetType().GetFields())
		{
			Type t = f.FieldType;
			// Fields already set by hand are kept, so callers assign anything that must be shared
			// before wiring. Arrays, Transforms, names in skip and every type outside the
			// UnityEngine namespaces, such as the game's own scripts and strings, are left alone.
			if (f.IsStatic || f.GetValue(c) != null || t.IsArray || t == typeof(Transform) || skip.Contains(f.Name)
				|| t.Namespace == null || !t.Namespace.StartsWith("UnityEngine")) continue;
			// A GameObject field gets a child object, and a component field gets a child carrying
			// that component. Any other type, such as a Material or AudioClip, gets an instance
			// built from the field name. A Text field named TimeText therefore shows as a child
			// TimeText with empty text.
			f.SetValue(c, t == typeof(GameObject) ? Obj(f.Name, c.gameObject)
				: t.IsSubclassOf(typeof(Component)) ? Obj(f.Name, c.gameObject).AddComponent(t)
				: Activator.CreateInstance(t, f.Name));
		}
		return c;
	}

	static void MainMenu()
	{
		Add<MusicManager>("MusicManager");
		var menu = Add<Main_Menu>("Main_Menu");
		// The sound controller is wired first, so its audio-source fields get child objects before
		// the menu keeps only its GameObject.
		menu.GameSounds = Wire(Add<SoundController>("GameSounds")).gameObject;
		menu.iap = Add<IAPManager>("IAPManager");
		var categories = Add<CarSelection3Types>("CarSelection3Types", menu.gameObject, false);
		// Set before Wire(menu) so that the menu refers to the real category panel and not to a
		// new empty child.
		menu.CarSelection3Type = categories.gameObject;
		Wire(menu);
		categories.CarSelection3Type = categories.gameObject;
		// Reads Mainmenu only after Wire(menu) has created it, so the back target is the menu's
		// own panel.
		categories.BackToMain = menu.Mainmenu;
		Wire(categories);
		// Wire creates objects active, so these panels are hidden afterwards. The list must come
		// after both Wire calls, or some entries would still be null.
		foreach (var hidden in new[] { menu.blackOut, menu.Loading, menu.Exit_panel, categories.loadingScreen, categories.BusSelection })
			hidden.SetActive(false);
	}

	/// <summary>The vehicle menu of each category: the cars, the environments and the levels.</summary>
	static void VehicleMenu()
	{
		var cars = Add<CarMovingScript>("CarMovingScript");
		cars.iap = Add<IAPManager>("IAPManager");
		// Five cars with their details, and only the first is shown. The prices below use the same
		// indices, so car 1 costs 500 coins.
		cars.Cars = Enumerable.Range(0, 5).Select(i => Obj("Car" + i, cars.gameObject, i == 0)).ToArray();
		cars.CarDetails = Enumerable.Range(0, 5).Select(i => Obj("CarDetails" + i, cars.gameObject, i == 0)).ToArray();
		cars.CarCoins = new[] { 0, 500, 1000, 1500, 2000 };
		// Wire returns the component, so the chain adds a Text to the DontEnoughCoins object that
		// Wire just created.
		Wire(cars).DontEnoughCoins.AddComponent<Text>();

		var env = Add<EnvSelection>("EnvSelection");
		// Env0's lock starts hidden while Env1's is shown, so the second environment begins
		// locked.
		Obj("Lock", Obj("Env0", env.gameObject), false);
		env.LockEnv1 = Obj("Env1", env.gameObject);
		Obj("Lock", env.LockEnv1);
		env.BlackOut = Obj("BlackOut", null, false);
		env.LoadingSpin = Obj("LoadingSpin", null, false);
		env.LoadingSpin.AddComponent<LoadingSpin>().rotationDirection = new Vector3(0, 0, -180);
		Wire(env);

		var levels = Add<LevelLockManager>("LevelLockManager");
		levels.slideValue = 0.25f;
		// Range(2, 9) yields 2 to 10, so nine buttons, Level2 to Level10, are built, each with a
		// Button and a Lock child.
		levels.buttons = Enumerable.Range(2, 9).Select(n => Obj("Level" + n, levels.gameObject)).ToArray();
		foreach (var button in levels.buttons)
		{
			button.AddComponent<Button>();
			Obj("Lock", button);
		}
		Wire(levels);
	}

	static void Loading()
	{
		// LevelName is set after wiring; Wire never touches a string field.
		Wire(Add<LoadingManager>("LoadingManager")).LevelName = "GamePlay Waypoint";
	}

	static void GamePlay()
	{
		Add<AudioSource>("GameAudio");
		Add<AdsHandlerFromJSToC>("AdsHandlerFromJSToC");
		var game = Add<TruckGamePlay>("TruckGamePlay");
		var play = game.gameObject;
		game.GameSounds = Wire(Add<SoundController>("GameSounds"));
		game.cameraSelection = Add<CameraSelection>("MainCamera").gameObject;
		game.RateUs = Obj("RateUs", play, false);
		game.GameCompleteController = Obj("GameCompleteController", play);
		game.EarnedCoinText = Add<Text>("EarnedCoinText", game.GameCompleteController);
		game.gameCompleteStars = Obj("gameCompleteStars", game.GameCompleteController);
		for (int s = 1; s <= 3; s++) Obj("Star" + s, game.gameCompleteStars);
		game.ObjectTarget = Target("ObjectTarget", play);
		game.PhotoTarget = Target("PhotoTarget", play);
		game.CheckPointTarget = Target("CheckPointTarget", play);
		// Ten root objects, FreePosition0 to FreePosition9, at x = 0, 20, ..., 180 and z = -50.
		game.FreePositions = Enumerable.Range(0, 10).Select(i => Obj("FreePosition" + i, null, true, 20 * i, -50)).ToArray();
		game.assetsIcon = new[] { Obj("AssetsIcon0", play), Obj("AssetsIcon1", play) };
		// Select passes each index 0 to 3 to Vehicle, giving RickShaw0 to RickShaw3, all inactive.
		game.RickShaws = Enumerable.Range(0, 4).Select(Vehicle).ToArray();
		game.TLevels = new GameObject[15];
		game.Levels = new LevelInfoRickShaw[15];
		// Must come before the levels, because Level reads game.flash, which only wiring creates.
		// The two named fields stay null.
		Wire(game, "SelectedRickShaw", "AutoPassenger");
		for (int i = 0; i < 15; i++) Level(game, i);

		var farmer = Add<FarmerController>("FarmerController");
		farmer.transform.position = new Vector3(100, 0, 100);
		farmer.gameObject.AddComponent<Collider>();
		farmer.GamePlayController = play;
		Wire(farmer, "selectedVehicle");
		// Reads fields that Wire(farmer) has just created, so this line must follow it.
		var meters = new[] { farmer.TractorTralliFuel, farmer.ThresherFuel, farmer.TractorFuel };
		farmer.vehicles = new[] { "TractorTralli", "Harvester", "Tractor" }.Select((name, i) =>
		{
			// Vehicles sit at x 120, 140 and 160 with z 100. Each GetOutPoint lies 3 units short
			// in x, so the first is at (117, 0, 100).
			var vehicle = Obj(name, null, true, 120 + 20 * i, 100);
			Obj("GetOutPoint", vehicle, true, -3, 0);
			var fuel = vehicle.AddComponent<FuelConsumption>();
			fuel.GamePlayController = play;
			fuel.FuelMeter = meters[i].AddComponent<Slider>();
			// The meter starts from the fuel field's initial value, full at 1.
			fuel.FuelMeter.value = fuel.fuel;
			return vehicle;
		}).ToArray();

		var env = Add<EnviormentSetting>("EnviormentSetting");
		// Each GameObject[] field gets a one-element array whose object, named after the field,
		// carries a Renderer. Wire below then fills the remaining fields.
		foreach (var f in env.GetType().GetFields().Where(f => f.FieldType == typeof(GameObject[])))
			f.SetValue(env, new[] { Add<Renderer>(f.Name, env.gameObject).gameObject });
		Wire(env);
		Wire(Add<GameManager>("GameManager"));
		Add<DecalDestroyer>("Decal");
	}

	/// <summary>A target panel: child 0 is its timer, child 1 its count.</summary>
	static GameObject Target(string name, GameObject play)
	{
		// Timer must be added before Count, so that GetChild(0) and GetChild(1) in Level find
		// them. Wire(timer) puts TimeText under Timer, not under the panel, which keeps that
		// order.
		var panel = Obj(name, play);
		var timer = Add<TargetTimer>("Timer", panel);
		timer.GamePlay = play;
		Wire(timer);
		Add<Text>("Count", panel);
		return panel;
	}

	/// <summary>A vehicle with the children that the gameplay indexes: 0 its cargo, 11 and 12 its lights (child 3 the siren), then a wheel.</summary>
	static GameObject Vehicle(int index)
	{
		// Children in order: Cargo is 0, Part1 to Part10 are 1 to 10, Lights11 and Lights12 are 11
		// and 12, then WheelCollider and Wheel.
		var vehicle = Obj("RickShaw" + index, null, false);
		vehicle.tag = "Player";
		vehicle.AddComponent<Collider>();
		vehicle.AddComponent<RickShawController>();
		var cargo = Obj("Cargo", vehicle);
		for (int a = 0; a < 2; a++)
		{
			var assets = Obj("Assets" + a, cargo);
			// Assets0 gets three pieces and Assets1 gets four; a level's selectedAssetsIndex picks
			// one of them.
			for (int k = 1; k <= 3 + a; k++) Obj("Piece" + k, assets);
		}
		for (int c = 1; c <= 12; c++)
		{
			var part = Obj(c < 11 ? "Part" + c : "Lights" + c, vehicle);
			// Only the two lights parts get children: Light0 to Light2, active, and an inactive
			// Siren at index 3.
			for (int k = 0; c >= 11 && k < 4; k++) Obj(k < 3 ? "Light" + k : "Siren", part, k < 3);
		}
		var wheelCollider = Obj("WheelCollider", vehicle, true, 1, 1);
		// With the vehicle at (10, 0, 15.5), the collider sits at (11, 0, 16.5), and GetWorldPose
		// lowers the wheel by this 0.3 to give (11, -0.3, 16.5).
		wheelCollider.AddComponent<WheelCollider>().suspensionDistance = 0.3f;
		Add<WheelColliderSync>("Wheel", vehicle).TyreWheelColliderGameObject = wheelCollider;
		return vehicle;
	}

	static readonly string[] objectives = { "Collect the objects", "Take the photos", "Reach the checkpoints", "Drive to the destination" };

	/// <summary>Level i, inactive until chosen: object collection, photos, checkpoints or a destination, in turn.</summary>
	static void Level(TruckGamePlay game, int i)
	{
		var root = Obj("Level" + (i + 1), null, false);
		// i = 2 gives kind 2: checkpoints, the help text "Level 3: Reach the checkpoints", a start
		// point at (30, 0, 5) and an LTime of 40.
		int kind = i % 4;
		game.TLevels[i] = root;
		game.Levels[i] = new LevelInfoRickShaw
		{
			RickShawPosition = Obj("StartPoint", root, true, 10 * (i + 1), 5),
			LevelHelpText = "Level " + (i + 1) + ": " + objectives[kind],
			ObjectiveText = objectives[kind],
			isObjectCollection = kind == 0,
			isPhotoCaptured = kind == 1,
			isCheckpoint = kind == 2,
			LTime = 30 + 5 * i,
			selectedAssetsIndex = i % 2,
		};
		var play = game.gameObject;
		if (kind == 0)
		{
			var hander = Add<ObjectsHander>("ObjectsHander", root);
			hander.ObjectTarget = game.ObjectTarget;
			hander.ObjectTimer = game.ObjectTarget.transform.GetChild(0).gameObject;
			hander.TargetText = game.ObjectTarget.transform.GetChild(1).GetComponent<Text>();
			hander.Objects = new GameObject[3];
			// Built from the last object back, so hander.Objects[k + 1] already holds the next
			// object when object k links to it. Object3 is the final one.
			for (int k = 2; k >= 0; k--)
			{
				var obj = Add<ObjectController>("Object" + (k + 1), hander.gameObject);
				obj.gameObject.AddComponent<Collider>().isTrigger = true;
				obj.TruckGamePlayHandler = play;
				obj.objHandler = hander;
				obj.isFinalObj = k == 2;
				obj.NextObject = k < 2 ? hander.Objects[k + 1] : null;
				obj.CheckSound = Add<AudioSource>("CheckSound", obj.gameObject);
				hander.Objects[k] = obj.gameObject;
			}
		}
		else if (kind == 1)
		{
			var hander = Add<PhotosHander>("PhotosHander", root);
			hander.PhotoTarget = game.PhotoTarget;
			hander.TargetText = game.PhotoTarget.transform.GetChild(1).GetComponent<Text>();
			hander.Photos = new GameObject[2];
			// Built backwards for the same reason: PhotoPoint2 exists before PhotoPoint1 points at
			// it.
			for (int k = 1; k >= 0; k--)
			{
				var point = Add<PhotoController>("PhotoPoint" + (k + 1), hander.gameObject);
				point.gameObject.AddComponent<Collider>().isTrigger = true;
				point.camera = Obj("PhotoCamera", point.gameObject, true, 0, -5);
				point.PCH = point.camera.AddComponent<photoCameraHandle>();
				point.PCH.flash = game.flash;
				point.PCH.gameplay = point.gameplay = play;
				point.MainCamera = game.cameraSelection;
				point.NextPhoto = k < 1 ? hander.Photos[k + 1] : null;
				point.isFinal = k == 1;
				point.PH = hander;
				hander.Photos[k] = point.gameObject;
			}
		}
		else if (kind == 2)
		{
			var hander = Add<CheckPointHander>("CheckPointHander", root);
			hander.CheckPointTarget = game.CheckPointTarget;
			hander.TargetText = game.CheckPointTarget.transform.GetChild(1).GetComponent<Text>();
			// Three checkpoints at local x 40, 80 and 120.
			hander.CheckPoints = Enumerable.Range(1, 3).Select(k => Obj("CheckPoint" + k, hander.gameObject, true, 40 * k, 0)).ToArray();
		}
		else
		{
			var destination = Add<DestinationManager>("Destination", root);
			destination.gameObject.AddComponent<Collider>();
			destination.Tag = "Player";
		}
	}
}
