/*
 * Carries a string dictionary of arguments across level loads in static state. LoadScene stores
 * the arguments, or null when they are omitted, and GetSceneArguments returns an empty dictionary
 * for null.
 */
using UnityEngine;
using System.Collections.Generic;

public static class SceneManager  {

	static Dictionary<string, string> arguments = new Dictionary<string, string>{ { "new", "true" } };
	public static void LoadScene(int sceneIndex, Dictionary<string, string> args = null)
	{
		SceneManager.arguments = args;
		Application.LoadLevel (sceneIndex);
	}
	
	public static Dictionary<string, string> GetSceneArguments ()
	{
		if (arguments == null) {
			return new Dictionary<string, string> ();
		}
		
		return arguments;
	}
}
