// The start: Unity's part and no more. It builds the objects of each scene, wired as the Inspector would,
// runs frames and passes on the player's input, one command a line from standard input.
using System;
using System.Linq;
using TouchControlsKit;
using UnityEngine;

PlayerPrefs.path = "PlayerPrefs.txt";
Host.Start();
for (string line; !Application.quitting && (line = Console.ReadLine()) != null;) Host.Command(line);

public static class Host {
	const int UI = 5;
	static readonly Color[] colors = { Color.white, Color.red, Color.green, Color.blue, Color.yellow, Color.magenta };
	static readonly string[] onObject = { "click", "drag", "select", "slide", "send" };
	static bool loaded;

	public static void Start() {
		Engine.scenes = Enumerable.Range(0, MainMenu.levelsCountNew + 1).Select(i => i == 0 ? "menu" : "lvl_" + i).ToArray();
		Engine.builder = name => { if (name == "menu") Menu(); else Level(); loaded = true; };
		Application.LoadLevel(0);
		Step();
	}

	// One frame, and one more for a scene that it loaded, so that what is shown has started.
	static void Step() {
		do { loaded = false; Engine.Frame(); } while (loaded);
	}

	// Runs one command, then one frame.
	public static void Command(string line) {
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		GameObject go = GameObject.Find(w.ElementAtOrDefault(1) ?? "");
		if (onObject.Contains(w[0]) && go == null) { Console.WriteLine("no object: " + line); return; }
		try {
			switch (w[0]) {
				case "click": UICamera.Notify(go, "OnClick", null); break;
				case "drag":
					UICamera.currentTouch = new UICamera.MouseOrTouch();
					UICamera.Notify(go, "OnDrag", new Vector2(float.Parse(w[2]), 0));
					if (UICamera.currentTouch.clickNotification != UICamera.ClickNotification.None) UICamera.Notify(go, "OnClick", null);
					break;
				case "select": UICamera.Notify(go, "OnSelectionChange", w[2]); break;
				case "slide": go.GetComponent<UISlider>().value = float.Parse(w[2]); break;
				case "key": Input.Press(Enum.Parse<KeyCode>(w[1])); break;
				case "mouse": Input.mousePosition = new Vector3(float.Parse(w[1]), float.Parse(w[2]), 0); break;
				case "wheel": InputManager.SetAxis("steeringWheel", "Horizontal", float.Parse(w[1])); break;
				case "quality": QualitySettings.SetQualityLevel(int.Parse(w[1])); break;
				case "send": go.SendMessage(w[2], w.Length > 3 ? w.Skip(3).Select(int.Parse).ToArray() : null); break;
				case "frames": for (int i = 1; i < int.Parse(w[1]); i++) Step(); break;
				case "show": Show(); break;
				default: Console.WriteLine("unknown command: " + line); return;
			}
		} catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException) {
			Console.WriteLine("cannot read: " + line);
			return;
		}
		Step();
	}

	static void Show() {
		Console.WriteLine($"scene {Engine.scenes[Application.loadedLevel]}, time scale {Time.timeScale}, volume {AudioListener.volume}, LOD {Shader.globalMaximumLOD}");
		foreach (GameObject o in Engine.objects.Where(o => o.activeInHierarchy)) {
			string s = o.name;
			if (o.GetComponent<UILabel>() is UILabel label) s += $" \"{label.text}\"";
			if (o.GetComponent<UIWidget>() is UIWidget widget) s += " colour " + widget.color;
			if (o.GetComponent<UIButton>() is { isEnabled: false }) s += " disabled";
			if (o.renderer != null) s += " body " + o.renderer.materials[0].color;
			if (MathF.Abs(o.transform.localRotation.w) < 0.99999f) s += " turned " + o.transform.localEulerAngles;
			if (o.transform.localPosition.magnitude > 0) s += " at " + o.transform.localPosition;
			Console.WriteLine(s);
		}
	}

	static GameObject Make(string name, GameObject parent = null, bool active = true) {
		GameObject o = new GameObject(name);
		o.transform.parent = parent?.transform;
		o.SetActive(active);
		return o;
	}

	static UILabel Label(string name, GameObject parent, string text) {
		UILabel label = Make(name, parent).AddComponent<UILabel>();
		label.text = text;
		return label;
	}

	static GameObject Sprite(string name, GameObject parent, float alpha = 1) {
		GameObject o = Make(name, parent);
		o.AddComponent<UISprite>().alpha = alpha;
		return o;
	}

	static T Button<T>(string name, GameObject parent) where T : MonoBehaviour, new() {
		GameObject o = Make(name, parent);
		o.AddComponent<UIButton>();
		return o.AddComponent<T>();
	}

	// Car0..Car5, each with a Body that renders; in the garage only Car0 is shown, in a level none.
	static GameObject[] Cars(GameObject parent, out GameObject[] bodies) {
		GameObject[] cars = Enumerable.Range(0, MainMenu.carsCount).Select(i => Make("Car" + i, parent, parent != null && i == 0)).ToArray();
		bodies = cars.Select(car => Make("Body", car)).ToArray();
		foreach (GameObject body in bodies) body.AddComponent<Renderer>();
		return cars;
	}

	static void Menu() {
		GameObject cam = Make("Main Camera");
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>().cullingMask = ~(1 << UI);
		MainMenu menu = cam.AddComponent<MainMenu>();
		CarRotation rotation = cam.AddComponent<CarRotation>();
		rotation.enabled = false;
		cam.AddComponent<ShaderQuality>();
		cam.AddComponent<PanWithMouse>();
		Make("UI Camera").AddComponent<Camera>().cullingMask = 1 << UI;

		GameObject main = Make("MainPanel"), level = Make("LevelPanel", null, false), car = Make("CarPanel", null, false), sett = Make("SettingsPanel", null, false);
		main.layer = UI;
		main.transform.localPosition = new Vector3(-0.5f, 0, 0);
		main.AddComponent<WindowAutoYaw>();
		(menu.main, menu.level, menu.car, menu.sett) = (main, level, car, sett);
		MenuNav Nav(string name, GameObject parent) {
			MenuNav nav = Button<MenuNav>(name, parent);
			(nav.main, nav.level, nav.car, nav.sett) = (main, level, car, sett);
			return nav;
		}
		Nav("Start", main);
		Nav("Settings", main);
		Nav("Quit", main);
		Make("Logo", main).AddComponent<Spin>();

		levelProgressSet progress = level.AddComponent<levelProgressSet>();
		progress.levelNum = Label("LevelNum", level, "1");
		progress.lockSprite = Sprite("LevelLock", level);
		progress.lockSprite.SetActive(false);
		progress.NextButton = Nav("Next", level).GetComponent<UIButton>();
		GameObject grid = Make("Grid", Make("ScrollView", level));
		progress.levels = Enumerable.Range(1, MainMenu.levelsCountNew).Select(i => {
			levelItems item = Button<levelItems>("Level" + i, grid);
			item.levelID = i;
			item.starsLabel = Label("Stars", item.gameObject, "");
			item.levelNumberLabel = Label("Number", item.gameObject, i.ToString());
			return item;
		}).ToArray();

		GameObject turntable = Make("Turntable");
		GameObject[] cars = Cars(turntable, out menu.CarBodies);
		int[] starsNeed = { 0, 12, 24, 36, 43, 48 };
		for (int i = 0; i < cars.Length; i++) cars[i].AddComponent<carItems>().starsNeed = starsNeed[i];
		menu.PaintColors = colors;
		rotation.target = turntable.transform;
		UIButton go = Nav("Go", car).GetComponent<UIButton>();
		UIButton[] paint = Enumerable.Range(0, colors.Length).Select(i => Button<SelectColor>(i.ToString(), car).GetComponent<UIButton>()).ToArray();
		GameObject carLock = Sprite("CarLock", car), banner = Sprite("LockedBanner", car);
		carLock.SetActive(false);
		banner.SetActive(false);
		UILabel starsLeft = Label("StarsLeft", banner, "");
		foreach (string side in new[] { "Left", "Right" }) {
			CarChange change = Button<CarChange>(side, car);
			change.Cars = cars;
			change.startLevelButton = go;
			change.lockSprite = carLock;
			change.lockedBanner = banner;
			change.starsLeftToUnlock = starsLeft;
			change.paintButtons = paint;
		}
		Make("DragArea", car).AddComponent<SpinWithMouse>().target = turntable.transform;

		Nav("Save", sett);
		GameObject right = Sprite("right_type_back", sett), left = Sprite("left_type_back", sett);
		foreach (GameObject o in new[] { right, left }) {
			control_Type type = o.AddComponent<control_Type>();
			type.thisSprite = o;
			type.anotherSprite = o == right ? left : right;
		}
		GameObject slider = Make("Slider", sett);
		slider.AddComponent<UISlider>().value = 1;
		slider.AddComponent<UISliderColors>().sprite = Sprite("Foreground", slider).GetComponent<UISprite>();
		Label("ColourLabel", sett, "Colour").gameObject.AddComponent<SetColorOnSelection>();

		Button<LoadLevelOnClick>("Play", null).levelName = "lvl_1";
		GameObject spot = Make("Spotlight");
		spot.transform.localPosition = new Vector3(0, 4, -4);
		spot.AddComponent<LookAtTarget>().target = turntable.transform;
	}

	static void Level() {
		Make("Main Camera").AddComponent<Camera>().gameObject.tag = "MainCamera";
		GameObject[] cars = Cars(null, out GameObject[] bodies);
		for (int i = 0; i < cars.Length; i++) cars[i].transform.localPosition = new Vector3(4 * i, 0, 2);
		Make("Shadow").AddComponent<FakeFade>().fadeParents = cars;

		GameObject controls = Make("Controls");
		mobile_control control = controls.AddComponent<mobile_control>();
		controls.AddComponent<GuiWheel>().enabled = false;
		controls.AddComponent<UILabel>();
		control.steeringWheelManager = Make("SteeringWheel", controls, false);
		control.sideSteerButtons = Make("SideButtons", controls, false);
		control.PlayerCars = cars;
		control.PlayerCarsBodies = bodies;
		control.activeCar = Label("ActiveCar", controls, "");
		control.Colors = colors;

		PauseInGame pause = Make("Pause").AddComponent<PauseInGame>();
		pause.paused = Sprite("Paused", pause.gameObject, 0);
		pause.glass = Sprite("Glass", pause.gameObject, 0);
		pause.retry = Button<restartLevel>("Retry", pause.gameObject).gameObject;
		pause.backToMenu = Button<backToMain>("Menu", pause.gameObject).gameObject;
		pause.retry.transform.localPosition = pause.backToMenu.transform.localPosition = new Vector3(0, -450, 0);
		Button<next_level>("NextLevel", null);
	}
}
