/*
 * Checks the rules the jobs rest on: lanes clamp at the edges, a switch waits for the move to end,
 * keys are ignored while time is stopped, each pair of lanes merges into its own combined form,
 * and neither a touching defender nor stopped time costs life or spawns a wave.
 */
using UnityEngine;
using Xunit;
using static Play;

// The rules and branches that the jobs rest on.
public class RuleTests
{
	[Fact]
	public void LanesClampSwitchingWaitsForTheMoveAndStoppedTimeIgnoresKeys()
	{
		GameWithoutWaves();
		Keys(KeyCode.E, KeyCode.RightArrow);
		Frames(300);
		Keys(KeyCode.RightArrow);
		Frames(300);
		Assert.Equal(new[] { -1.5f, 0f, 3f }, Lanes());
		Keys(KeyCode.Q, KeyCode.LeftArrow, KeyCode.W);
		Frames(300);
		Keys(KeyCode.RightArrow);
		Frames(300);
		Assert.Equal(new[] { -1.5f, 0f, 3f }, Lanes());
		// With timeScale at 0 the keys pressed here are expected to change no lane, even after
		// time runs again.
		Time.timeScale = 0;
		Keys(KeyCode.W, KeyCode.RightArrow);
		Time.timeScale = 1;
		Frames(300);
		Assert.Equal(new[] { -1.5f, 0f, 3f }, Lanes());
	}

	[Fact]
	public void EachPairMergesIntoItsOwnFormAndMovingOneAwaySplitsIt()
	{
		GameWithoutWaves();
		Keys(KeyCode.Q, KeyCode.RightArrow);
		Frames(400);
		Keys(KeyCode.RightArrow);
		Frames(400);
		Assert.Equal(new[] { false, true, false, false, false, true, false }, Shown());
		Keys(KeyCode.E, KeyCode.LeftArrow);
		Frames(400);
		Assert.Equal(new[] { true, false, false, false, true, false, false }, Shown());
		Keys(KeyCode.Q, KeyCode.LeftArrow);
		Frames(400);
		// All three defenders in one lane show only the last form, index 6.
		Assert.Equal(new[] { false, false, false, false, false, false, true }, Shown());
		Keys(KeyCode.LeftArrow);
		Frames(400);
		Assert.Equal(new[] { true, false, false, false, true, false, false }, Shown());
	}

	[Fact]
	public void DefenderTouchingDefenderCostsNoLife()
	{
		Program.Open("Game");
		Keys(KeyCode.Q, KeyCode.RightArrow);
		Frames(100);
		Assert.Equal(100, Life);
	}

	[Fact]
	public void NoWaveWhileTimeIsStopped()
	{
		Program.Open("Game");
		Frames(1);
		Time.timeScale = 0;
		// At timeScale 0 no time passes, so no invoke comes due however many frames run.
		Frames(600);
		Assert.Empty(Enemies());
	}
}
