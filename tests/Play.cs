// Runs the start as a player would and hands back what it printed; each test begins on a new device.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public abstract class Play {

	protected Play () {
		PlayerPrefs.DeleteAll ();
	}

	protected static string Run (params string[] args) {
		var printed = new StringWriter ();
		Console.SetOut (printed);
		Assert.True (Host.Run (args));
		return printed.ToString ();
	}

	// What the start printed for the scene, then for each word: its log and the screen after it.
	protected static string[] Screens (params string[] args) {
		return ("\n" + Run (args)).Split ("\n> ").Skip (1).ToArray ();
	}

	protected static bool Shows (string screen, string name) {
		var shown = screen.Substring (screen.IndexOf ("shown: ") + 7);
		return shown.Remove (shown.IndexOf ('\n')).Split (", ").Contains (name);
	}
}
