// The game's start, in the Unity host's part: builds the scene, runs the scripts' frames and reads
// the mouse button from standard input.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Each message is called on every script by reflection, and spike templates go into the spawner's
/// fields the same way.
/// </summary>
public static class Program
{
	public static int frames;
	/// <summary>
	/// Spike clones already reported to Score. HashSet.Add returns false for a clone seen before,
	/// so each clone triggers the score at most once per Setup.
	/// </summary>
	static HashSet<GameObject> passed = new HashSet<GameObject>();

	public static void Main()
	{
		Setup();
		string line;
		while ((line = System.Console.ReadLine()) != null)
		{
			System.Console.WriteLine(Command(line));
		}
	}

	public static void Setup()
	{
		// The scene, the passed set and the frame count are static. Clearing them lets Setup run
		// again, as each test does, with nothing left from the last scene.
		Object.scene.Clear();
		passed.Clear();
		frames = 0;
		var drone = new GameObject("drone");
		var blades = drone.AddComponent<SpinBlades>();
		blades.rb = drone.AddComponent<Rigidbody2D>();
		blades.animator = drone.AddComponent<Animator>();
		blades.flying = drone.AddComponent<AudioSource>();
		drone.AddComponent<Score>();
		var spawner = new GameObject("spawner").AddComponent<SpikeSpawner>();
		spawner.camPos = drone.transform;
		spawner.offset = 50;
		for (int i = 0; i < 12; i++)
		{
			// Fills the twelve fields spike0 to spike11 with template objects. The templates enter
			// the scene too, but their names lack the Clone suffix, so they never count as spikes.
			typeof(SpikeSpawner).GetField("spike" + i).SetValue(spawner, new GameObject("spike" + i));
		}
		Send("Awake");
		// Every script gets Awake before any script gets Start.
		Send("Start");
	}

	public static void Frame(bool held)
	{
		Input.mouseButton = held;
		Send("Update");
		frames++;
		var score = Object.FindObjectOfType<Score>();
		// A clone counts as passed once its x is at or behind the Score object's x. passed.Add
		// comes last, so only clones in range are recorded.
		foreach (var spike in Object.scene.Where(o => o.name.EndsWith("(Clone)") && o.transform.position.x <= score.transform.position.x && passed.Add(o)))
		{
			Send(score, "OnTriggerEnter2D", spike.AddComponent<Collider2D>());
		}
	}

	public static string Command(string line)
	{
		var words = line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
		// The line must have exactly two words. uint.TryParse turns down negatives and
		// non-numbers, so a bad line runs no frame. An N of 0 runs no frame but still gives the
		// report.
		if (words.Length != 2 || words[0] != "hold" && words[0] != "release" || !uint.TryParse(words[1], out uint count))
		{
			return "expected: hold N or release N";
		}
		for (int i = 0; i < count; i++)
		{
			Frame(words[0] == "hold");
		}
		var blades = Object.FindObjectOfType<SpinBlades>();
		return $"frame {frames}: x {blades.transform.position.x:0.0}, force {blades.rb.totalForce.y}, Gas {blades.animator.GetBool("Gas")}, pitch {blades.flying.pitch:0.0}, sound {blades.flying.isPlaying}, score {Object.FindObjectOfType<Score>().GetScore()}";
	}

	// Calls a script's message by name, as the engine does, and prints each spike it spawns.
	public static void Send(Component target, string message, params object[] args)
	{
		// Objects appended to the scene during the call are the ones it created. A script without
		// the named method is skipped by the null-conditional call.
		int count = Object.scene.Count;
		target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, args);
		foreach (var spike in Object.scene.Skip(count))
		{
			System.Console.WriteLine($"{spike.name} spawns at x {spike.transform.position.x:0.0}");
		}
	}

	static void Send(string message)
	{
		// ToList takes the scripts first. Objects that a message creates then leave the list being
		// walked unchanged and get no message this round.
		foreach (var script in Object.scene.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList())
		{
			Send(script, message);
		}
	}
}
