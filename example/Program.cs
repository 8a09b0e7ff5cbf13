// The example host: it does Unity's part for the game and no more. It builds each scene's objects as
// the scene files would hold them (they are not here), wires the scripts' public fields, gives each
// empty Texture2D field a blank placeholder named after the field (the art is missing), and reads
// the player's input as typed commands, one a line; see the README.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Host
{
	/// <summary>
	/// Scripts made through Add since the last scene build; the scene wrapper fills their empty
	/// Texture2D fields, then empties the list.
	/// </summary>
	static readonly List<MonoBehaviour> added = new List<MonoBehaviour>();

	public static void Main()
	{
		Start();
		string line;
		while (!PlayerLoop.quit && (line = Console.ReadLine()) != null)
			Command(line);
	}

	/// <summary>
	/// Scenes must be registered before the first load, as LoadLevel ignores an unknown name;
	/// SplashScene is built exactly like MainMenu.
	/// </summary>
	public static void Start()
	{
		Scene("SplashScene", MainMenu);
		Scene("MainMenu", MainMenu);
		Scene("Options", () => Add<OptionsMenuScript>(new GameObject("Options")));
		Scene("LevelSelection", () => Add<LevelSelection>(new GameObject("LevelSelection")));
		Scene("StagScene", StagScene);
		Command("load SplashScene");
	}

	static void Scene(string name, Action build)
	{
		// Runs at the end of a frame, after every object of the previous scene has been destroyed.
		PlayerLoop.scenes[name] = () =>
		{
			build();
			// Only public fields are seen; a null one gets a Texture2D named after the field, so
			// it is drawn as "texture" followed by that name.
			foreach (MonoBehaviour script in added)
				foreach (var field in script.GetType().GetFields().Where(f => f.FieldType == typeof(Texture2D)))
					if (field.GetValue(script) == null)
						field.SetValue(script, new Texture2D { name = field.Name });
			added.Clear();
		};
	}

	static T Add<T>(GameObject owner) where T : MonoBehaviour, new()
	{
		T script = owner.AddComponent<T>();
		added.Add(script);
		return script;
	}

	static GameObject Make(string name, string tag, float x, float z)
	{
		GameObject made = new GameObject(name);
		made.tag = tag;
		made.transform.position = new Vector3(x, 0, z);
		return made;
	}

	// The animal's model: a child object that carries its Animation.
	static GameObject Model(GameObject animal)
	{
		GameObject model = new GameObject(animal.name + " model");
		model.AddComponent<Animation>();
		model.transform.parent = animal.transform;
		return model;
	}

	/// <summary>
	/// A 150 square: the fire button at 1100, 520 takes clicks from x 1100 up to 1250 and y 520 up
	/// to 670, so "click 1150 570" presses it.
	/// </summary>
	static GameObject Button(string name, float x, float y)
	{
		GameObject made = new GameObject(name);
		EasyButton button = Add<EasyButton>(made);
		button.buttonName = name;
		button.rect = new Rect(x, y, 150, 150);
		button.texture = new Texture2D { name = name };
		return made;
	}

	static void MainMenu()
	{
		GameObject menu = new GameObject("MainMenu");
		Add<MainMenuScript>(menu).soundObj = new GameObject("Sound");
		Add<FacebookSharing>(menu);
		for (int i = 1; i <= 4; i++)
		{
			GameObject lion = Make("LionParent" + i, "Untagged", i * 20, 0);
			Add<ObjectAnimation>(lion).anim = Model(lion);
			GameObject stag = Make("StagParent" + i, "Untagged", i * 20, 50);
			Add<ObjectAnimationStag>(stag).anim = Model(stag);
		}
	}

	static void StagScene()
	{
		GameObject general = new GameObject("GeneralScripts");
		MissionScript mission = Add<MissionScript>(general);
		Add<GameController>(general);
		Add<InGameUI>(general);
		Add<StartAppBackPlugin>(general);

		mission.player = Make("Player", "Player", 350, 0);
		Add<GunHanddle>(mission.player);
		Add<FPSController>(mission.player);
		Add<MouseLook>(mission.player);
		mission.player.AddComponent<Rigidbody>();
		Add<Gun>(new GameObject("M24_Gun"));
		mission.joyStick = new GameObject("Joystick");
		mission.radar = new GameObject("Radar");
		mission.fireBtn = Button("Fire Button", 1100, 520);
		mission.zoomBtn = Button("Zoom Button", 1100, 340);
		Add<ZoomButtonScript>(mission.zoomBtn);

		// One at (200, 50), Two at (500, 50), Third at (200, 350), Fourth at (500, 350).
		string[] points = { "SurvivalPointOne", "SurvivalPointTwo", "SurvivalPointThird", "SurvivalPointFourth" };
		for (int i = 0; i < points.Length; i++)
			Make(points[i], "SurvivalPoint", i % 2 == 0 ? 200 : 500, i < 2 ? 50 : 350);
		// The stags stand in their wander area (x 250..449, z 100..299), at least 100 from the player.
		for (int i = 0; i < 30; i++)
		{
			// Six to a row, five rows: Stag1 at (260, 110), Stag6 at (435, 110), Stag30 at (435,
			// 270).
			GameObject stag = Make("Stag" + (i + 1), "Untagged", 260 + i % 6 * 35, 110 + i / 6 * 40);
			Add<StagScript>(stag).Myself = Model(stag).transform;
		}
		GameObject lionObject = Make("Lion", "Lion", 100, 400);
		Add<LionScript>(lionObject).anims = Model(lionObject).transform;
		GameObject zebra = Make("Zebra", "Zebra", 440, 120);
		Add<ZebraScript>(zebra).Myself = Model(zebra).transform;
	}

	public static void Command(string line)
	{
		string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		// Only reading errors are caught and reported: a missing word, a bad number, an unknown
		// key name or an unknown object; the command loop goes on.
		try
		{
			switch (words.Length == 0 ? "" : words[0])
			{
				case "load":
					Application.LoadLevel(Rest(words, 1, 0));
					// Two frames: the first ends by clearing the old scene and building the
					// pending one, and the second calls Start on the new scripts, then Update and
					// OnGUI.
					Frames(2);
					break;
				case "click":
					PlayerLoop.Click(Number(words[1]), Number(words[2]));
					Frames(1);
					break;
				case "key":
					// Two frames, so the key is seen down in the first and up in the second.
					PlayerLoop.Press((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
					Frames(2);
					break;
				case "axis":
					// "axis Mouse X 1" sets "Mouse X" to 1; no frame runs, and the value stays
					// until it is set again.
					PlayerLoop.axes[Rest(words, 1, 1)] = Number(words[words.Length - 1]);
					break;
				case "wait":
					// "wait 0.1" runs 5 frames of 0.02; the count ignores timeScale, so at 0 the
					// frames still run but the clock stands still.
					Frames((int)Math.Round(Number(words[1]) / PlayerLoop.frameTime));
					break;
				case "move":
					Object(Rest(words, 1, 3)).transform.position = new Vector3(Number(words[words.Length - 3]), Number(words[words.Length - 2]), Number(words[words.Length - 1]));
					break;
				case "hit":
					// The last word names and tags a throwaway collider: "hit Stag3 Bullet" sends
					// OnCollisionEnter to each component of Stag3, and the collider goes at the
					// end of the next frame.
					string tag = words[words.Length - 1];
					GameObject other = new GameObject(tag);
					other.tag = tag;
					Object(Rest(words, 1, 1)).SendMessage("OnCollisionEnter", new Collision(other));
					UnityEngine.Object.Destroy(other);
					break;
				case "show":
					foreach (string drawn in PlayerLoop.drawn)
						Console.WriteLine(drawn);
					break;
				case "where":
					Where(Rest(words, 1, 0));
					break;
				case "":
					break;
				default:
					Console.WriteLine("unknown command: " + line + " (load, click, key, axis, wait, move, hit, show, where)");
					break;
			}
		}
		catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException || e is KeyNotFoundException)
		{
			Console.WriteLine("cannot read: " + line + " (" + e.Message + ")");
		}
	}

	static string Rest(string[] words, int from, int leave)
	{
		// For "move Big Tree 1 2 3", from 1 and leave 3 give "Big Tree".
		return string.Join(" ", words.Skip(from).Take(words.Length - from - leave));
	}

	static float Number(string word)
	{
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	static GameObject Object(string name)
	{
		GameObject found = GameObject.Find(name);
		if (found == null)
			throw new KeyNotFoundException("no object named " + name);
		return found;
	}

	static void Frames(int count)
	{
		for (int i = 0; i < count && !PlayerLoop.quit; i++)
			PlayerLoop.Frame();
	}

	static void Where(string name)
	{
		GameObject found = GameObject.Find(name);
		if (found == null)
		{
			Console.WriteLine(name + " is not found: gone or hidden");
			return;
		}
		Transform t = found.transform;
		// The first child is the model that Model adds; an object with no child reports its own
		// Animation.
		Animation clip = t.childCount > 0 ? t.GetChild(0).GetComponent<Animation>() : found.GetComponent<Animation>();
		Console.WriteLine(name + " at " + t.position + ", rotation " + t.localEulerAngles + (clip == null ? "" : ", playing " + clip.playing));
	}
}
