using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a fresh scene with its own save folder, as the host would start the game.
/// </summary>
public abstract class GameTest : IDisposable {
	private readonly string dataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));

	protected GameTest() {
		Host.Reset();
		Host.DataPath = dataPath;
		// Static state that outlives a scene in one process.
		setStatic(typeof(ValvorioAdManager), "adsDisabled", false);
		setStatic(typeof(PropBreakEffect), "nextAllowedAudioTime", 0f);
		TheDevice.performanceTier = 2;
		Lantalin.gameMode = GameMode.Normal;
		AudioController.muted = false;
		AudioController.played.Clear();
	}

	public void Dispose() {
		Host.Reset();
		if (Directory.Exists(dataPath)) {
			Directory.Delete(dataPath, true);
		}
	}

	private static void setStatic(Type _type, string _name, object _value) {
		const BindingFlags flags = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
		PropertyInfo property = _type.GetProperty(_name, flags);
		if (property != null) {
			property.SetValue(null, _value);
		} else {
			_type.GetField(_name, flags).SetValue(null, _value);
		}
	}

	/// <summary>The scene's root objects: a camera, the NGUI root, and the object holding Lantalin.</summary>
	protected static Lantalin startScene() {
		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>().orthographicSize = 20f;
		camera.transform.position = new Vector3(0f, 5f, -20f);
		new GameObject("NGUI Root");
		Lantalin lantalin = new GameObject("Lantalin").AddComponent<Lantalin>();
		Host.Frame();
		return lantalin;
	}
}
