using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// A fresh world driven through the example's host, with what the game writes kept.
/// </summary>
public class Play
{
	public readonly StringWriter Log = new StringWriter ();

	public static readonly string[] VideoKeys = { StaticVariables.sv_videoCount, StaticVariables.sv_videoCount2, StaticVariables.sv_videoCount3,
		StaticVariables.sv_videoCount4, StaticVariables.sv_videoCount5, StaticVariables.sv_videoCount6, StaticVariables.sv_videoCount7,
		StaticVariables.sv_videoCount8, StaticVariables.sv_videoCount9 };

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

	public string Text (string name) => this [name].GetComponent<Text> ()?.text ?? this [name].GetComponent<TextMesh> ().text;

	public Image Image (string name) => this [name].GetComponent<Image> ();

	public string At (string name) => this [name].transform.localPosition.ToString ();

	public float Z => this ["PlayerCar"].transform.position.z;

	public static string Scene => Application.loadedLevelName;

	public static int Money => PlayerPrefs.GetInt (StaticVariables.sv_iprefMoneyEarned);

	// The menu stores its defaults, then the player goes on to the cars.
	public static Play Cars (int money = 0)
	{
		var play = new Play ().Run ("wait 0.1");
		PlayerPrefs.SetInt (StaticVariables.sv_iprefMoneyEarned, money);
		return play.Run ("Play", "wait 2");
	}

	public static Play Levels (int levels = 1, string owned = "100000000000000")
	{
		var play = new Play ().Run ("wait 0.1");
		PlayerPrefs.SetInt (StaticVariables.sv_iprefLevels, levels);
		PlayerPrefs.SetString (StaticVariables.sv_LevelSelectionArray, owned);
		return play.Run ("Play", "wait 0.1", "CarSelect", "wait 0.1");
	}

	public static Play InLevel () => Levels ().Run ("tap Level_1", "wait 3");

	// The level's finish reached with these stars, then back to the level screen.
	public Play Win (int stars) => Run ("call GameManager.LevelWin " + stars, "wait 2", "Next", "wait 3");

	// Swipes from level 1 to this level and plays it.
	public Play Select (int level) => Run (Enumerable.Repeat ("swipe -300", level - 1).Concat (new [] { "LevelSelect", "wait 3" }).ToArray ());
}
