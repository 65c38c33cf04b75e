/*
 * Sets up the game when its object awakes and holds the static event table the game's parts use to
 * signal one another. Listeners register per PEvent type, and dispatchEvent hands one event object
 * to each listener of its type, in registration order. Awake builds the pools, loads weapon and
 * rank data, wires the ad plugin before the ad manager, creates the GameModule and subscribes its
 * own audio and purchase handlers. OnDestroy takes these subscriptions back and clears the pools.
 * The table is static and outlives any single instance.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's root object: its Awake sets the game going, and it carries the game's event table.
/// </summary>
public class Lantalin : MonoBehaviour {
	public static GameMode gameMode = GameMode.Normal;

	/// <summary>
	/// The lists keep duplicates: a listener added twice runs twice per event, and one Remove takes
	/// away only one copy.
	/// </summary>
	private static Dictionary<PEvent, List<Action<PEventObject>>> listeners = new Dictionary<PEvent, List<Action<PEventObject>>>();

	public static void addEventListener(PEvent _type, Action<PEventObject> _listener) {
		List<Action<PEventObject>> list;
		// The list for a type is created the first time a listener is added for it.
		if (!listeners.TryGetValue(_type, out list)) {
			list = new List<Action<PEventObject>>();
			listeners[_type] = list;
		}
		list.Add(_listener);
	}

	public static void removeEventListener(PEvent _type, Action<PEventObject> _listener) {
		List<Action<PEventObject>> list;
		// An unknown type or listener leaves the table unchanged.
		if (listeners.TryGetValue(_type, out list)) {
			list.Remove(_listener);
		}
	}

	/// <summary>
	/// Listeners may add or remove listeners while the event is handed out.
	/// </summary>
	public static void dispatchEvent(PEventObject _event) {
		List<Action<PEventObject>> list;
		// An event with no listeners for its type is dropped.
		if (!listeners.TryGetValue(_event.type, out list)) {
			return;
		}
		// Iterating a copy means a listener added during dispatch waits for the next event, and
		// one removed during dispatch still receives this one.
		foreach (Action<PEventObject> listener in list.ToArray()) {
			listener(_event);
		}
	}

	void Awake() {
		new GameObject("PropBreakPool").AddComponent<PropBreakPool>();
		new GameObject("DamageParticlePool").AddComponent<DamageParticlePool>();
		new GameObject("DeathParticlePool").AddComponent<DeathParticlePool>();

		DamageParticles.initPool(10);
		DeathParticlesSingleColor.initPool(10);
		FruitDeathEmiter.initPool(5);

		// The weapon data and the rank multiplier are loaded here, before any game starts.
		WeaponData.loadWeaponData();
		RankScoreMultiplier.load();

		// The plugin is set before the ad manager initialises its services.
		AdServiceBatch.setPluginReference(gameObject.AddComponent<Batch.BatchPlugin>());
		new GameObject("ValvorioAdManager").AddComponent<ValvorioAdManager>();
		new GameObject("GameModule").AddComponent<GameModule>();

		// The handlers are instance methods, so they stay tied to this object until OnDestroy
		// removes them.
		addEventListener(PEvent.EffectAudio, playEffectAudio);
		addEventListener(PEvent.ToggleAudioOff, muteAudio);
		addEventListener(PEvent.ToggleAudioOn, unmuteAudio);
		addEventListener(PEvent.BoughtItem, chargeBoughtItem);

		// Restores the saved mute flag, which muteAudio and unmuteAudio write under the same key.
		AudioController.muted = SaveManager.loadValueBool("AudioMute");
	}

	void OnDestroy() {
		// The same method on the same instance gives an equal delegate, so Remove finds each
		// handler added in Awake.
		removeEventListener(PEvent.EffectAudio, playEffectAudio);
		removeEventListener(PEvent.ToggleAudioOff, muteAudio);
		removeEventListener(PEvent.ToggleAudioOn, unmuteAudio);
		removeEventListener(PEvent.BoughtItem, chargeBoughtItem);

		DamageParticles.clearPool();
		DeathParticlesSingleColor.clearPool();
		FruitDeathEmiter.clearPool();
	}

	/// <summary>
	/// The event must be a MessagePEventObject; any other kind throws InvalidCastException.
	/// </summary>
	private void playEffectAudio(PEventObject _event) {
		AudioController.Play(((MessagePEventObject)_event).message);
	}

	private void muteAudio(PEventObject _event) {
		AudioController.muted = true;
		SaveManager.saveValue("AudioMute", true);
	}

	private void unmuteAudio(PEventObject _event) {
		AudioController.muted = false;
		SaveManager.saveValue("AudioMute", false);
	}

	/// <summary>
	/// The event must be an IntPEventObject whose value is the price; the charge does not test the
	/// balance.
	/// </summary>
	private void chargeBoughtItem(PEventObject _event) {
		CoinModule.chargeCoins(((IntPEventObject)_event).value);
	}
}
