// The start: does Unity's part. It makes each scene's objects as the scene file would hold them,
// runs frames and hands typed taps, joystick moves and trigger contacts to the scripts.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;

public static class Program {
	
	/// <summary>
	/// These are the objects that each get a Gameplay_Bttn in a level. The string is split on
	/// single spaces, so a name must hold no space, and a doubled space would make an empty name.
	/// </summary>
	static readonly string[] gameplayButtons = ("Brake Pause_Bttn P_L_bttn P_M_bttn P_Re_bttn P_R_bttn LF_L_bttn LF_M_bttn LF_R_bttn"
		+ " LC_M_bttn LC_N_bttn LC_R_bttn GC_Level_bttn GC_Menu_bttn GC_Retry_bttn LC_ad GC_ad LF_ad P_ad").Split(' ');
	
	/// <summary>
	/// A static constructor runs before Main or any test's first Command. Without the builder set
	/// here, Application.LoadLevel would call a null delegate.
	/// </summary>
	static Program()
	{
		// SMSceneManager.LoadNextLevel steps through this order: after Level1 comes Level2, and
		// after Level2 comes "MainMenu". BuildScene uses the same list to decide which scenes get
		// level objects.
		SMGameEnvironment.Instance.SceneManager.levels = new[] { "Level1", "Level2" };
		Application.sceneBuilder = BuildScene;
	}
	
	public static void Main(string[] args)
	{
		Application.LoadLevel(args.Length > 0 ? args[0] : "CarSelection");
		PrintState();
		string line;
		while((line = Console.ReadLine()) != null)
		{
			Command(line);
		}
	}
	
	/// <summary>
	/// Application.LoadLevel calls this after it empties the scene list and before it sends Start.
	/// Each new GameObject appends itself, so creation order is also the order for Update and Find.
	/// Other names, such as MainMenu or LevelSelect, build an empty scene.
	/// </summary>
	static void BuildScene(string scene)
	{
		if(scene == "CarSelection")
		{
			GameObject camera = new GameObject("Main Camera");
			camera.transform.position = new Vector3(927, 0, 0);
			foreach(string name in new[] { "CarBttn1", "CarBttn2", "Button_Back", "Button_Drive" })
			{
				GameObject button = new GameObject(name);
				button.AddComponent<UIButton>();
				// SendMessage reaches every component that has the method, so a click on a car
				// button goes to its CarSelection.
				CarSelection selection = button.AddComponent<CarSelection>();
				selection._Camera = camera;
				selection.smooth = 2;
			}
		}
		else if(Array.IndexOf(SMGameEnvironment.Instance.SceneManager.levels, scene) >= 0)
		{
			GameObject player = new GameObject("Player") { tag = "Player" };
			player.AddComponent<Rigidbody>();
			player.AddComponent<Collider>();
			player.AddComponent<Aircraft>();
			GameObject runway = new GameObject("Runway");
			runway.transform.position = new Vector3(0, 0, 2000);
			
			// PlaneGamePlay.Start hides both screens and looks up the EngineSpeed. Start is sent
			// only after this whole method returns, so both screens must be set here and Controls
			// must exist by then. Because GamePlay is created first, its Update runs before
			// EngineSpeed's in each frame.
			PlaneGamePlay game = new GameObject("GamePlay").AddComponent<PlaneGamePlay>();
			game.Player = player;
			game.Runway = runway;
			game.PauseScreen = new GameObject("PauseScreen");
			game.LevelCompleteScreen = new GameObject("LevelCompleteScreen");
			
			GameObject slider = new GameObject("EngineSlider");
			slider.AddComponent<UISlider>();
			GameObject joystick = new GameObject("RightJoystick");
			joystick.AddComponent<EasyJoystick>();
			EngineSpeed engine = new GameObject("Controls").AddComponent<EngineSpeed>();
			engine.enginespeed = slider;
			engine.rightjoystick = joystick;
			engine.Player = player;
			engine.speed = 10;
			
			new GameObject("ParkingArea").AddComponent<ParkingTrigger>().PlayerCar = player;
			foreach(string name in gameplayButtons)
			{
				new GameObject(name).AddComponent<Gameplay_Bttn>();
			}
		}
	}
	
	// Carries out one typed command, then prints the state.
	public static void Command(string line)
	{
		// Removing empty entries lets runs of spaces separate words.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if(words.Length == 0) return;
		try
		{
			// A command with too few words throws IndexOutOfRangeException, which the catch below
			// reports as "too few words".
			switch(words[0])
			{
				case "load": Application.LoadLevel(words[1]); break;
				case "click":
					GameObject clicked = Find(words[1]);
					UIButton button = clicked.GetComponent<UIButton>();
					// A disabled NGUI button has no collider to hit.
					if(button == null || button.isEnabled) clicked.SendMessage("OnClick");
					break;
				case "press": Find(words[1]).SendMessage("OnPress", true); break;
				case "release": Find(words[1]).SendMessage("OnPress", false); break;
				case "frames": Frames(int.Parse(words[1], CultureInfo.InvariantCulture)); break;
				case "slider": Find("EngineSlider").GetComponent<UISlider>().value = Number(words[1]); break;
				case "stick": Find("RightJoystick").GetComponent<EasyJoystick>().JoystickValue = new Vector2(Number(words[1]), Number(words[2])); break;
				case "move": Find(words[1]).transform.position = Vector(words); break;
				case "turn":
					Vector3 angles = Vector(words);
					Find(words[1]).transform.localEulerAngles = new Vector3(Degrees(angles.x), Degrees(angles.y), Degrees(angles.z));
					break;
				case "speed": Find(words[1]).rigidbody.velocity = Vector(words); break;
				case "enter": Find(words[1]).SendMessage("OnTriggerEnter", Find(words[2]).GetComponent<Collider>()); break;
				case "leave": Find(words[1]).SendMessage("OnTriggerExit", Find(words[2]).GetComponent<Collider>()); break;
				default: throw new Exception("unknown command " + words[0]);
			}
		}
		catch(Exception e)
		{
			// SendMessage calls scripts through reflection, which wraps their exceptions.
			// GetBaseException unwraps them so the script's own message is printed.
			Console.WriteLine("can't do '" + line + "': " + (e is IndexOutOfRangeException ? "too few words" : e.GetBaseException().Message));
		}
		// The state is printed even after a failed command.
		PrintState();
	}
	
	// Frames of 1/60 s; a scene loaded by a script ends the frame's Updates to the old scene.
	public static void Frames(int count)
	{
		for(int i = 0; i < count; i++)
		{
			// At timeScale 0, while paused, every frame gets a deltaTime of 0.
			Time.deltaTime = Time.timeScale / 60;
			var scene = GameObject.scene;
			// The loop works on a copy, so objects created during an Update do not change it.
			// Application.LoadLevel puts a new list in GameObject.scene, and the reference check
			// then skips the old scene's remaining objects.
			foreach(GameObject o in scene.ToArray())
			{
				if(GameObject.scene != scene) break;
				if(o.activeSelf) o.SendMessage("Update");
			}
		}
	}
	
	static GameObject Find(string name)
	{
		// GameObject.Find skips inactive objects, so a hidden object is reported as missing.
		GameObject found = GameObject.Find(name);
		if(found == null) throw new Exception("no object " + name);
		return found;
	}
	
	static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }
	
	// Unity reads local Euler angles back within 0..360.
	static float Degrees(float angle) { return (angle % 360 + 360) % 360; }
	
	static Vector3 Vector(string[] words) { return new Vector3(Number(words[2]), Number(words[3]), Number(words[4])); }
	
	public static void PrintState()
	{
		// GetInt truncates the stored float, and a key that was never set reads 0.
		Console.WriteLine("scene " + Application.loadedLevelName + ", timeScale " + Time.timeScale + ", Carnumber " + PlayerPrefs.GetInt("Carnumber"));
		foreach(GameObject o in GameObject.scene)
		{
			string shown = "";
			if(o.transform.position.magnitude > 0) shown += " at " + o.transform.position;
			if(o.rigidbody != null && o.rigidbody.velocity.magnitude > 0) shown += " moving " + o.rigidbody.velocity;
			if(!o.activeSelf) shown += " hidden";
			// Static fields are read as well, so a script's static value appears on every object
			// that carries that script.
			foreach(Component c in o.components)
				foreach(FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static))
					if(f.FieldType == typeof(float) || f.FieldType == typeof(int) || f.FieldType == typeof(bool))
						shown += " " + f.Name + "=" + f.GetValue(c);
			// Objects at the origin that are at rest, visible and have no such fields are left
			// out.
			if(shown != "") Console.WriteLine(o.name + ":" + shown);
		}
	}
}
