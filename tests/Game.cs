using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>One run of the host, with its PlayerPrefs in a temporary file and a fixed random seed.</summary>
public sealed class Game : IDisposable
{
	public readonly string Prefs;
	readonly bool ownPrefs;
	readonly StringWriter output = new StringWriter();
	readonly TextWriter console = Console.Out;

	public Game(string prefs = null, string savedPrefs = null)
	{
		ownPrefs = prefs == null;
		Prefs = prefs ?? Path.GetTempFileName();
		if (savedPrefs != null) File.WriteAllText(Prefs, savedPrefs);
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Prefs);
		Console.SetOut(output);
		UnityEngine.Random.seed = 7;
		Host.Start();
	}

	public string Run(params string[] commands)
	{
		int from = output.GetStringBuilder().Length;
		foreach (string c in commands) Host.Command(c);
		return output.ToString().Substring(from);
	}

	public string Show { get { return Host.Show(); } }
	public static T Get<T>(string tag) { return GameObject.FindWithTag(tag).GetComponent<T>(); }
	public static string Label(string name) { return GameObject.Find(name).GetComponent<UILabel>().text; }

	public void ToMenu() { Run("wait 1.2", "press MainMenu"); }

	/// <summary>From the menu, picks the current items of the screen and waits for round one's bell.</summary>
	public void ToBattle(string mode, int steps)
	{
		Run("press " + mode);
		for (int i = 0; i < steps; i++) Run("press eContinue");
		Run("wait 5.3");
		Assert.Equal(5, Application.loadedLevel);
	}

	public static float Distance()
	{
		return Vector3.Distance(GameObject.FindWithTag("Player").transform.position, GameObject.FindWithTag("Enemy").transform.position);
	}

	/// <summary>Walks in and jabs an enemy left with one point of life until the results screen.</summary>
	public void KnockOut()
	{
		Get<AiMecanimScript>("Enemy").life = 1;
		Run("hold W");
		for (int i = 0; i < 300 && Application.loadedLevel == (int)GameManager.Escenas.Battle && LevelManager.winner == ""; i++)
			Run(Distance() < 2.2f ? "key R" : "wait 0.1");
		Run("release W", "wait 3.5");
		Assert.Equal(6, Application.loadedLevel);
	}

	public void Dispose()
	{
		Console.SetOut(console);
		if (ownPrefs) File.Delete(Prefs);
	}
}
