// Stand-in for the audio toolkit's AudioController (no engine/SDK here): prints and records each sound unless muted.
using System;
using System.Collections.Generic;

public static class AudioController {
	public static bool muted;
	public static List<string> played = new List<string>(); // host reads it

	public static void Play(string _name) {
		if (muted) {
			return;
		}
		Console.WriteLine("[audio] " + _name);
		played.Add(_name);
	}
}
