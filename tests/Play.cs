using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// A fresh world driven through the example's host, with what the game writes kept.
/// </summary>
public class Play
{
	public readonly StringWriter Log = new StringWriter ();

	public Play (string scene = "MenuScene")
	{
		Console.SetOut (Log);
		Host.Start (scene);
	}

	// Runs the commands; the game must not throw on the way.
	public Play Run (params string[] commands)
	{
		foreach (string command in commands)
			Host.Run (command);
		Assert.DoesNotContain ("Exception", Log.ToString ());
		return this;
	}

	public GameObject this [string name] => Host.Find (name);

	public bool Said (string text) => Log.ToString ().Contains (text);

	public int Count (string text) => Log.ToString ().Split (text).Length - 1;

	public static int Money => PlayerPrefs.GetInt (StaticVariables.sv_iprefMoneyEarned);
}
