/*
 * Each test opens a scene with Program.Open, or builds objects itself after Engine.Reset, then
 * drives it with the Play helpers and checks positions, active flags, saved life, time scale and
 * what GUI.drawn holds. The engine's state is static, so every test begins with one of these two
 * calls, which clear objects, invokes, saved values and time. Keys and Click each run exactly one
 * frame, and Engine.Frame clears pressed keys when the frame ends, so a pressed key is seen only
 * in that frame.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

// One test a job of ../shared/JOBS.md, in the scenes that the start builds.
public class JobTests
{
	[Fact]
	public void IntroSlidesTheImageThenOpensTheMenu()
	{
		Program.Open("Intro");
		Transform image = GameObject.Find("Image").transform;
		List<string> moves = new List<string>();
		string last = null;
		// The cap of 3500 frames at 1/60 s each is about 58 s of game time; the loop stops as soon
		// as the scene changes, which happens at the end of the frame that called LoadLevel.
		for (int i = 0; i < 3500 && Engine.scene == "Intro"; i++)
		{
			Vector3 before = image.position;
			Engine.Frame();
			// A still frame is not recorded but still resets last, so left, still, left records
			// left twice; that is why the expected list ends with two lefts.
			string move = image.position.x < before.x ? "left" : image.position.y > before.y ? "up" : "still";
			if (move != last && move != "still")
				moves.Add(move);
			last = move;
		}
		Assert.Equal(new[] { "left", "up", "left", "left" }, moves);
		Assert.Equal("Menu", Engine.scene);
	}

	[Fact]
	public void MenuButtonsDoTheirPart()
	{
		Program.Open("Menu");
		Frames(1);
		// A click is given in screen pixels, and Frame runs OnGUI once for the click and again to
		// draw, so Shows sees the screen as it is after the click.
		Click(100, 170);
		Assert.True(Shows("Button", "Credits"));
		Click(400, 230);
		Assert.True(Shows("DrawTexture", "Creditos"));
		Assert.False(Shows("Button", "Credits"));
		Click(400, 510);
		Click(400, 290);
		Assert.True(Shows("DrawTexture", "Controles"));
		Click(400, 510);
		Click(400, 350);
		// Quit only sets Engine.quit and the frames go on, so the next click can still load Game
		// at the end of its frame.
		Assert.True(Engine.quit);
		Click(400, 170);
		Assert.Equal("Game", Engine.scene);
	}

	[Fact]
	public void DefenderSlidesClampsAndJumps()
	{
		Program.Open("Game");
		Frames(1);
		Keys(KeyCode.LeftArrow);
		// 600 frames are 10 s, long enough for any slide to finish.
		Frames(600);
		Assert.Equal(new[] { -1.5f, 0f, 1.5f }, Lanes());
		Keys(KeyCode.Q, KeyCode.LeftArrow);
		Frames(600);
		Keys(KeyCode.LeftArrow);
		Frames(600);
		Assert.Equal(-3f, Characters[0].transform.position.x);
		Keys(KeyCode.UpArrow);
		// Keys ran one frame after the jump key, so rise is the height after the jump's first
		// frame; the last assertion compares a later jump with it.
		float rise = Characters[0].transform.position.y;
		Assert.True(rise > 0.5f);
		Frames(100);
		Assert.Equal(new Vector3(-3f, 0.5f, 0f), Characters[0].transform.position);
		// A side key in the air leaves later jumps as they were.
		Keys(KeyCode.UpArrow, KeyCode.LeftArrow);
		Frames(100);
		Assert.Equal(new Vector3(-3f, 0.5f, 0f), Characters[0].transform.position);
		Keys(KeyCode.UpArrow);
		Assert.Equal(rise, Characters[0].transform.position.y);
	}

	[Fact]
	public void DefendersSharingALaneMergeAndSplit()
	{
		Program.Open("Game");
		Frames(1);
		Keys(KeyCode.Q, KeyCode.RightArrow);
		Frames(600);
		// Index 3 is the first of the combined forms, which stands in the middle lane at x 0.
		Assert.Equal(new[] { false, false, true, true, false, false, false }, Shown());
		Assert.Equal(new Vector3(0f, 0.5f, 0f), Characters[3].transform.position);
		Keys(KeyCode.LeftArrow);
		Frames(600);
		Assert.Equal(new[] { true, true, true, false, false, false, false }, Shown());
	}

	[Fact]
	public void WavesComeAfterTwoSecondsThenEveryFour()
	{
		Program.Open("Game");
		// After 120 frames about 2 s have passed; the test expects the first wave on frame 121 and
		// the next one 240 frames, or 4 s, later.
		Frames(120);
		Assert.Empty(Enemies());
		Frames(1);
		GameObject[] wave = Enemies();
		Assert.InRange(wave.Length, 1, 3);
		Assert.All(wave, e => Assert.Equal(10f, e.transform.position.z));
		// All x values are distinct, so a wave never puts two enemies in one lane.
		Assert.Equal(wave.Length, wave.Select(e => e.transform.position.x).Distinct().Count());
		Assert.All(wave, e => Assert.Contains(e.transform.position.x, new[] { -3f, -1.5f, 0f, 1.5f, 3f }));
		Frames(239);
		Assert.DoesNotContain(Enemies(), e => e.transform.position.z == 10f);
		Frames(1);
		Assert.Contains(Enemies(), e => e.transform.position.z == 10f);
	}

	[Fact]
	public void EnemyThatGetsPastCostsLifeAndZeroStopsTheGame()
	{
		Program.Open("Game");
		Frames(1);
		GameObject enemy = Enemy(1, -3f, 0f);
		Frames(60);
		Assert.False(enemy);
		Assert.Equal(95, Life);
		// Writing the saved value directly makes the next enemy take life from 10 to 5, and the
		// one after that from 5 to 0.
		PlayerPrefs.SetInt("life", 10);
		Enemy(2, 3f, -1.9f);
		Frames(5);
		Assert.Equal(5, Life);
		Assert.Equal(1f, Time.timeScale);
		Enemy(3, 3f, -1.9f);
		Frames(5);
		Assert.Equal(0, Life);
		Assert.Equal(0f, Time.timeScale);
		// With timeScale at 0, Frame neither advances time nor runs Triggers, so this enemy can
		// take no more life.
		Enemy(4, 3f, -1.9f);
		Frames(5);
		Assert.Equal(0, Life);
	}

	[Fact]
	public void DefenderStopsItsOwnEnemyAndIsHurtByAnother()
	{
		Program.Open("Game");
		Frames(1);
		Animation animation = Characters[0].GetComponent<Animation>();
		GameObject own = Enemy(1, -1.5f, 1.5f);
		Frames(20);
		Assert.False(own);
		Assert.Equal(100, Life);
		Assert.Equal("rShoot", animation.playingClip);
		GameObject other = Enemy(2, -1.5f, 1.5f);
		Frames(20);
		Assert.False(other);
		Assert.Equal(95, Life);
		Assert.Equal("rHit", animation.playingClip);
		Assert.True(GameObject.Find("AudioDamage").GetComponent<AudioSource>().isPlaying);
		PlayerPrefs.SetInt("life", 5);
		Enemy(3, -1.5f, 1.5f);
		Frames(20);
		Assert.Equal(0, Life);
		Assert.Equal(0f, Time.timeScale);
		// At game over the camera's music is expected at volume 0.3, and ShootClip and
		// GameOverWindow expect it back at 1.
		Assert.Equal(0.3f, Camera.main.GetComponent<AudioSource>().volume);
		Assert.True(GameObject.Find("AudioGameOver").GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void ShootClipPlaysOneSecondThenStand()
	{
		Program.Open("Game");
		Frames(1);
		Characters[0].GetComponent<AnimationChange>().changeAnimation();
		// 59 frames and then 2 more bracket the 60th frame, where one second of game time ends.
		Frames(59);
		Assert.Equal("rShoot", Characters[0].GetComponent<Animation>().playingClip);
		Frames(2);
		Assert.Equal("rStand", Characters[0].GetComponent<Animation>().playingClip);
	}

	[Fact]
	public void LifeBarShowsLifeFromOneHundred()
	{
		Program.Open("Game");
		PlayerPrefs.SetInt("life", 40);
		Frames(1);
		// The value 40 is written before the first frame, yet the bar reads 100/100, so the game
		// is expected to reset life when the scene starts.
		Assert.True(Shows("Button", "100/100"));
		PlayerPrefs.SetInt("life", 50);
		Frames(1);
		// Single needs exactly one drawn call with this text.
		GUICall bar = GUI.drawn.Single(c => c.text == "50/100");
		Assert.Equal(400f, bar.rect.width);
	}

	// Stops the game as an enemy that gets past at 5 life does.
	static void GameOverNow()
	{
		PlayerPrefs.SetInt("life", 5);
		// At z -1.99 the enemy is already past the defenders, so two frames are enough for it to
		// cost the last 5 life.
		Enemy(4, -3f, -1.99f);
		Frames(2);
	}

	[Fact]
	public void GameOverWindowContinuesOrLeaves()
	{
		Program.Open("Game");
		Keys(KeyCode.Q, KeyCode.RightArrow);
		Frames(600);
		Assert.False(Shows("Window", "GAME OVER"));
		GameOverNow();
		Assert.True(Shows("Window", "GAME OVER"));
		Assert.NotEmpty(Enemies());
		// The continue button is on the left of the window and the leave button, clicked at 550,
		// is on the right.
		Click(250, 500);
		Assert.Equal(new[] { true, true, true, false, false, false, false }, Shown());
		Assert.Equal(new[] { -1.5f, 0f, 1.5f }, Lanes());
		Assert.Empty(Enemies());
		Assert.Equal(100, Life);
		Assert.Equal(1f, Camera.main.GetComponent<AudioSource>().volume);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Shows("Window", "GAME OVER"));
		GameOverNow();
		Click(550, 500);
		Assert.Equal("Menu", Engine.scene);
	}

	// Two touching defenders that carry FusionObjects; the first of the pair sees the trigger first.
	static GameObject[] Fuse(int first, int second)
	{
		// Reset clears the registered scenes, so only objects made here exist; the seven forms are
		// made prefabs, so just the two placed defenders play, and both stand at the origin and
		// overlap.
		Engine.Reset();
		GameObject[] forms = new GameObject[7];
		for (int i = 0; i < 7; i++)
			forms[i] = Engine.Prefab(Defender(i + 1, forms));
		Defender(first, forms);
		Defender(second, forms);
		// Frame calls Start before Triggers, so both scripts start and the pair touches in the
		// first frame; the second frame lets the end-of-frame destroys take effect before the
		// active objects are read.
		Frames(2);
		return Engine.Active().ToArray();
	}

	static GameObject Defender(int number, GameObject[] forms)
	{
		GameObject defender = new GameObject();
		defender.tag = "Character" + number;
		defender.AddComponent<Collider>();
		defender.AddComponent<FusionObjects>()._Characters = forms;
		return defender;
	}

	[Fact]
	public void TouchingDefendersFuseIntoTheFormOfTheirPair()
	{
		// The form depends on which two defenders meet: 3 with 1 gives Character6, and 1 with 2
		// gives Character4.
		Assert.Equal("Character6", Assert.Single(Fuse(3, 1)).tag);
		Assert.Equal("Character4", Assert.Single(Fuse(1, 2)).tag);
	}

	[Fact]
	public void ObjectTurnsByItsAngleAroundItsAxis()
	{
		Program.Open("Game");
		Rotation rotation = Enemy(1, -3f, 10f).GetComponent<Rotation>();
		Vector3[] axes = { new Vector3(0, 0, 0), new Vector3(1, 0, 0), new Vector3(0, 1, 0), new Vector3(0, 0, 1) };
		for (int axis = 0; axis <= 3; axis++)
		{
			// The rotation is reset on each pass, so each axis is checked from identity; axis 0 is
			// expected not to turn at all.
			rotation.transform.rotation = Quaternion.identity;
			rotation._axis = axis;
			Frames(2);
			Quaternion expected = Quaternion.Euler(axes[axis].x * 10, axes[axis].y * 10, axes[axis].z * 10);
			Quaternion turned = rotation.transform.rotation;
			Assert.Equal(new[] { expected.x, expected.y, expected.z, expected.w }, new[] { turned.x, turned.y, turned.z, turned.w }, new FloatNear());
		}
	}

	class FloatNear : IEqualityComparer<float>
	{
		public bool Equals(float a, float b)
		{
			return System.Math.Abs(a - b) < 1e-5f;
		}

		public int GetHashCode(float f)
		{
			// A hash of 0 for every float keeps near-equal values from being told apart by their
			// hash, so only Equals and its 1e-5 tolerance decide.
			return 0;
		}
	}
}
