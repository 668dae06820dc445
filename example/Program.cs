using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The start: does the engine's part. Builds the Intro, Menu and Game scenes from the scripts, plays
/// their frames from typed input and prints what the screen shows.
/// </summary>
public static class Program
{
	// A new run, with the scenes registered and the named one loaded.
	public static void Open(string scene)
	{
		Engine.Reset();
		Engine.scenes["Intro"] = Intro;
		Engine.scenes["Menu"] = Menu;
		Engine.scenes["Game"] = Game;
		Engine.LoadNow(scene);
	}

	static GameObject Make(string name, string tag)
	{
		GameObject g = new GameObject();
		g.name = name;
		g.tag = tag;
		return g;
	}

	// A blank placeholder, named after its field, wherever a script wants art.
	static T Art<T>(T script) where T : MonoBehaviour
	{
		foreach (FieldInfo f in typeof(T).GetFields())
			if (f.FieldType == typeof(Texture))
				f.SetValue(script, new Texture { name = f.Name });
		return script;
	}

	static void Intro()
	{
		ImageSlideshow show = Make("Slideshow", "Untagged").AddComponent<ImageSlideshow>();
		show.camera = Make("Camera", "MainCamera");
		show.image = Make("Image", "Image");
	}

	static void Menu()
	{
		Art(Make("Menu", "Untagged").AddComponent<GUIMenu>());
	}

	static void Game()
	{
		GameObject camera = Make("Main Camera", "MainCamera");
		camera.AddComponent<Camera>();
		camera.AddComponent<AudioSource>();
		Make("AudioDamage", "Untagged").AddComponent<AudioSource>();
		Make("AudioGameOver", "Untagged").AddComponent<AudioSource>();

		// 0 to 2 the single defenders, 3 to 6 the combined forms.
		GameObject[] characters = new GameObject[7];
		for (int i = 0; i < characters.Length; i++)
		{
			characters[i] = Make("Character" + (i + 1), "Character" + (i + 1));
			characters[i].AddComponent<Collider>();
			characters[i].AddComponent<Animation>();
			characters[i].AddComponent<AnimationChange>();
			characters[i].AddComponent<DefenseCharacter>();
			characters[i].SetActive(i < 3);
		}

		GameObject player = Make("Player", "Untagged");
		player.AddComponent<PlayerMovement>()._characters = characters;
		Art(player.AddComponent<GameOver>());
		player.AddComponent<LifeBar>()._skinLifeBar = new GUISkin();

		EnemyGenerator generator = Make("EnemyGenerator", "Untagged").AddComponent<EnemyGenerator>();
		for (int i = 1; i <= 7; i++)
		{
			GameObject enemy = Engine.Prefab(Make("Enemy" + i, "Enemy" + i));
			enemy.AddComponent<Collider>();
			enemy.AddComponent<EnemyMovement>();
			enemy.AddComponent<Rotation>();
			typeof(EnemyGenerator).GetField("_Enemies" + i).SetValue(generator, enemy);
		}
	}

	static void Show()
	{
		Console.WriteLine("--- " + Time.time + " s");
		foreach (GUICall call in GUI.drawn)
			Console.WriteLine(call);
		foreach (GameObject g in Engine.Active())
		{
			if (g.tag == "Untagged")
				continue;
			Animation animation = g.GetComponent<Animation>();
			string clip = animation && animation.playingClip != null ? " " + animation.playingClip : "";
			Console.WriteLine(g.name + " [" + g.tag + "] " + g.transform.position + clip);
		}
	}

	// Each line: a KeyCode name presses that key, "click X Y" clicks, a number runs that many frames.
	public static void Main()
	{
		Open("Intro");
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				continue;
			string shown = Engine.scene;
			if (int.TryParse(words[0], out int frames))
			{
				for (int i = 0; i < frames && !Engine.quit; i++)
					Engine.Frame();
			}
			else if (words[0] == "click" && words.Length == 3)
			{
				Engine.Click(float.Parse(words[1]), float.Parse(words[2]));
				Engine.Frame();
			}
			else if (Enum.TryParse(words[0], out KeyCode key))
			{
				Engine.Press(key);
				Engine.Frame();
			}
			else
			{
				Console.WriteLine("unknown input: " + line);
				continue;
			}
			// A scene that has just loaded shows from its first frame.
			if (Engine.scene != shown && !Engine.quit)
				Engine.Frame();
			Show();
		}
		if (Engine.quit)
			Console.WriteLine("Application.Quit");
	}
}
