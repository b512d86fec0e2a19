/*
 * Drives the game through Program's host, by Command lines as standard input would send them or by
 * Program.Frame directly, and checks the drone, sound, spawner and score through the components.
 * The scene, the frame count and the SpinBlades statics are static and would carry over between
 * tests. So the constructor resets stopFrame, droneFlying, paused and Input.touchCount, then
 * rebuilds the scene with Program.Setup.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// One class, so that no two tests share the scripts' static state at once.
public class GameTests
{
	/// <summary>
	/// Looked up again after each Setup, since Setup replaces every object in the scene.
	/// </summary>
	SpinBlades drone;

	public GameTests()
	{
		SpinBlades.stopFrame();
		SpinBlades.droneFlying = true;
		SpinBlades.paused = false;
		Input.touchCount = 0;
		Setup();
	}

	void Setup()
	{
		Program.Setup();
		drone = Object.FindObjectOfType<SpinBlades>();
	}

	float X => drone.transform.position.x;
	float Force => drone.rb.totalForce.y;
	bool Gas => drone.animator.GetBool("Gas");

	GameObject[] Spikes()
	{
		return Object.scene.Where(o => o.name.EndsWith("(Clone)")).ToArray();
	}

	/// <summary>
	/// Holds the button one frame at a time until a new clone appears. The scene lists objects in
	/// creation order, so Last is that clone.
	/// </summary>
	GameObject FlyUntilSpawn()
	{
		int count = Spikes().Length;
		while (Spikes().Length == count)
		{
			Program.Frame(true);
		}
		return Spikes().Last();
	}

	[Fact]
	public void PressLiftsOnceAndDroneFliesForward()
	{
		Program.Command("hold 2");
		// totalForce is never reset, so the lifts add up: 200 after the first press, 400 after the
		// second, 600 after the touch.
		Assert.Equal(200, Force);
		Assert.True(Gas);
		Program.Command("release 1");
		Assert.False(Gas);
		Assert.Equal(0.3f, X, 3);
		Program.Command("hold 1");
		Assert.Equal(400, Force);
		Program.Command("release 1");
		// With the button up, a touch is expected to count as a press.
		Input.touchCount = 1;
		Program.Command("release 1");
		Assert.Equal(600, Force);
		Assert.True(Gas);
	}

	[Fact]
	public void SoundStartsOnceAndPitchFollowsTheButton()
	{
		Program.Command("release 1");
		Assert.True(drone.flying.isPlaying);
		Program.Command("hold 2");
		Assert.Equal(0.2f, drone.flying.pitch, 3);
		Program.Command("hold 10");
		Assert.Equal(0.5f, drone.flying.pitch, 3);
		Program.Command("release 10");
		Assert.Equal(0.1f, drone.flying.pitch, 3);
		Assert.Equal(1, drone.flying.plays);
	}

	[Fact]
	public void LandingStopsTheDroneUntilTheNextPress()
	{
		Program.Command("hold 1");
		// After stopFrame and soundStop, a release frame is expected to leave x at 0.1 with no
		// sound. The next hold should move the drone on and play again, for two plays in all.
		SpinBlades.stopFrame();
		drone.soundStop();
		Program.Command("release 1");
		Assert.Equal(0.1f, X, 3);
		Assert.False(drone.flying.isPlaying);
		Program.Command("hold 1");
		Assert.Equal(0.2f, X, 3);
		Assert.Equal(2, drone.flying.plays);
	}

	[Fact]
	public void PauseIgnoresTheButton()
	{
		SpinBlades.paused = true;
		Program.Command("hold 3");
		Assert.Equal(0, Force);
		Assert.False(Gas);
		Assert.Equal(1, drone.flying.plays);
	}

	[Fact]
	public void SpikesSpawnAheadOfTheCameraOnceAGap()
	{
		Assert.Equal(new[] { 30f, 50f }, Spikes().Select(o => o.transform.position.x));
		var spike = FlyUntilSpawn();
		Assert.Matches(@"^spike([0-9]|1[01])\(Clone\)$", spike.name);
		// Setup made the drone's transform the spawner's camPos with offset 50, so a new spike is
		// expected 50 ahead of the drone.
		Assert.Equal(X + 50, spike.transform.position.x, 3);
		float last = X;
		Assert.InRange(last, 20, 20.11f);
		FlyUntilSpawn();
		Assert.InRange(X - last, 20, 20.11f);
	}

	[Fact]
	public void ScoreCountsSpikesPassedAndNarrowsTheGap()
	{
		for (int i = 0; i < 1500; i++)
		{
			Program.Frame(true);
			Assert.Equal(Spikes().Count(o => o.transform.position.x <= X), Object.FindObjectOfType<Score>().GetScore());
		}
		// The expected x of the first spawn for each score from 0 to 7. The score is raised by
		// trigger messages whose Collider2D belongs to no object.
		int[] gaps = { 20, 20, 18, 18, 16, 16, 14, 14 };
		for (int score = 0; score < gaps.Length; score++)
		{
			Setup();
			for (int i = 0; i < score; i++)
			{
				Program.Send(Object.FindObjectOfType<Score>(), "OnTriggerEnter2D", new Collider2D());
			}
			FlyUntilSpawn();
			Assert.InRange(X, gaps[score], gaps[score] + 0.11f);
		}
	}

	[Fact]
	public void StartAnswersABadLineAndRunsNoFrame()
	{
		foreach (var line in new[] { "jump 3", "hold", "hold x", "hold -1" })
		{
			Assert.Equal("expected: hold N or release N", Program.Command(line));
		}
		// The four bad lines ran no frame, so the next report counts from zero.
		Assert.Equal(0, Program.frames);
		Assert.StartsWith("frame 2:", Program.Command("hold 2"));
	}
}
