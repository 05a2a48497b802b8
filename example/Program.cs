/*
 * Runs the menu from a fresh Host. It builds and settles the menu, then clicks each command-line
 * word in turn, using Play then Normal when none are given, and prints which items and screens are
 * up after each. The LevelLoaded callback rebuilds whichever scene a load names. If the Game level
 * ends up loaded, its stored settings are printed and GameScene.Play runs.
 */
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Starts the main menu, clicks the items named on the command line (Escape presses the key), and
/// plays a little of the level a launch loads.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		Host.Reset();
		Host.LevelLoaded = level =>
		{
			Console.WriteLine("Level loaded: " + level);
			if ("Game" == level)
			{
				GameScene.Build();
			}
			else if ("MainMenu" == level)
			{
				MenuScene.Build();
			}
		};
		// The first build is called directly; the callback serves only later loads.
		MenuScene.Build();
		MenuScene.Settle();
		Report("Start");
		foreach (string word in (args.Length > 0) ? args : new string[] { "Play", "Normal" })
		{
			// When no MainMenu object can be found, the remaining words are dropped.
			if (null == MenuScene.Transitions)
			{
				break;
			}
			if ("Escape" == word)
			{
				MenuScene.PressEscape();
			}
			else if (!MenuScene.Click(word))
			{
				Console.WriteLine("Nothing to click named " + word);
				// A word with nothing to click is reported and skipped without a menu report.
				continue;
			}
			Report(word);
		}
		if (Application.quitRequested)
		{
			Console.WriteLine("Quit requested");
		}
		if ("Game" == Application.loadedLevelName)
		{
			Console.WriteLine("Stored: Difficulty " + PlayerPrefs.GetInt("Difficulty") + ", EnduranceMode " + PlayerPrefs.GetInt("EnduranceMode") + ", BossRunMode " + PlayerPrefs.GetInt("BossRunMode") + ", NextLevel " + PlayerPrefs.GetInt("NextLevel"));
			GameScene.Play();
		}
	}

	private static void Report(string word)
	{
		GameObject menu = GameObject.Find("MainMenu");
		if (null == menu)
		{
			return;
		}
		MonoBehaviour[] guis = { menu.GetComponent<OptionsMenuGUI>(), menu.GetComponent<FeedbackSubmitGUI>(), menu.GetComponent<AchievementMenuGUI>(), menu.GetComponent<UnlocksMenuGUI>(), menu.GetComponent<ScoresMenuGUI>(), menu.GetComponent<MainMenuVeltetroOptions>() };
		// Each screen's public isVisible field is read by reflection, so each of the six types
		// must have one, or the lookup fails.
		string screens = string.Join(", ", guis.Where(g => (bool)g.GetType().GetField("isVisible").GetValue(g)).Select(g => g.GetType().Name));
		Console.WriteLine(word + " -> menu: " + string.Join(", ", MenuScene.VisibleItems()) + "; screen: " + (("" != screens) ? screens : "none"));
		Console.WriteLine("   drawn: " + string.Join(" | ", Host.drawn.Select(d => d.text).Where(t => "" != t).Take(6)));
	}
}
