// Stand-in for the scene-manager asset: screens and levels load through Application.LoadLevel.
using System;
using UnityEngine;

public class SMGameEnvironment {
	public static SMGameEnvironment Instance = new SMGameEnvironment();
	public SMSceneManager SceneManager = new SMSceneManager();
}

public class SMSceneManager {
	// The level order, set by the start.
	public string[] levels = new string[0];
	
	public void LoadScreen(string name) { Application.LoadLevel(name); }
	
	public void LoadLevel(string name) { Application.LoadLevel(name); }
	
	// The level after the loaded one; after the last, the main menu.
	public void LoadNextLevel()
	{
		int next = Array.IndexOf(levels, Application.loadedLevelName) + 1;
		Application.LoadLevel(next < levels.Length ? levels[next] : "MainMenu");
	}
}
