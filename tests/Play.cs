// Runs the start as a player would and hands back what it printed; each test begins on a new device.
using System;
using System.IO;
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

	// The last screen the start printed.
	protected static string Last (string printed) {
		return printed.Substring (printed.LastIndexOf ("\n> ") + 1);
	}
}
