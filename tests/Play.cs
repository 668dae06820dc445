using System.Linq;
using UnityEngine;

// The engine's state is static, so the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Plays the scenes that the start builds.
static class Play
{
	// The Game scene with its wave generator left out, for tests that play long.
	public static void GameWithoutWaves()
	{
		Program.Open("Game");
		GameObject.Find("EnemyGenerator").SetActive(false);
		Engine.Frame();
	}

	public static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
			Engine.Frame();
	}

	public static void Keys(params KeyCode[] keys)
	{
		foreach (KeyCode key in keys)
		{
			Engine.Press(key);
			Engine.Frame();
		}
	}

	public static void Click(float x, float y)
	{
		Engine.Click(x, y);
		Engine.Frame();
	}

	public static bool Shows(string kind, string text)
	{
		return GUI.drawn.Any(c => c.kind == kind && c.text == text);
	}

	public static GameObject[] Characters
	{
		get { return GameObject.Find("Player").GetComponent<PlayerMovement>()._characters; }
	}

	public static bool[] Shown()
	{
		return Characters.Select(c => c.activeSelf).ToArray();
	}

	public static float[] Lanes()
	{
		return Characters.Take(3).Select(c => c.transform.position.x).ToArray();
	}

	public static int Life
	{
		get { return PlayerPrefs.GetInt("life", 100); }
	}

	// A copy of an enemy prefab of the Game scene, at a point.
	public static GameObject Enemy(int number, float x, float z)
	{
		GameObject prefab = (GameObject)typeof(EnemyGenerator).GetField("_Enemies" + number).GetValue(GameObject.Find("EnemyGenerator").GetComponent<EnemyGenerator>());
		return (GameObject)Object.Instantiate(prefab, new Vector3(x, 0.5f, z), Quaternion.identity);
	}

	public static GameObject[] Enemies()
	{
		return Enumerable.Range(1, 7).SelectMany(i => GameObject.FindGameObjectsWithTag("Enemy" + i)).ToArray();
	}
}
