/*
 * Tests prop health, breaking, pooled hit and death particles, pooled break pieces, mystery box
 * rewards, vending machine coins and effect deaths by spawning prop prefabs and driving them
 * through the Host. The constructor resets static state before each test: it clears
 * CoinSpawner.areCoinsAllowed, calls MysteryBoxBreakEffect.disableCoins, nulls the private
 * rewardBag and fixes the generic break pool at 20. Helpers gather components by name prefix and
 * by x distance from a prop, count played sounds and collect events raised during an action.
 * Results are counted near a prop because props stand apart along x.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using static UvFrame.frameType;
using static UvFramesSelector.meshType;

public class PropTests : GameTest {
	public PropTests() {
		CoinSpawner.areCoinsAllowed = false;
		MysteryBoxBreakEffect.disableCoins();
		// Nulling the private static rewardBag by reflection throws away any bag a previous test
		// left behind.
		typeof(MysteryBoxBreakEffect).GetField("rewardBag", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
		PropBreakPool.GenericBreakCount = 20;
	}

	/// <summary>
	/// One frame runs after the move, so the prop's start-up code has run before the test touches
	/// it.
	/// </summary>
	private static GameObject spawn(string _name, float _x = 0f) {
		GameObject prop = (GameObject)Object.Instantiate(Resources.Load("Props/" + _name));
		prop.transform.position += Vector3.right * _x;
		Host.Frame();
		return prop;
	}

	/// <summary>
	/// A frame runs before each change, so consecutive hits land on different frames. This matters
	/// because healthRules shows that a second change in the same frame is refused.
	/// </summary>
	private static bool hit(GameObject _prop, int _change) {
		Host.Frame();
		return _prop.GetComponent<AbstractHealth>().changeHealthBy(_change);
	}

	/// <summary>Active ones in the order made.</summary>
	private static T[] all<T>(string _name = "") where T : Component {
		// An empty prefix matches every name. FindObjectsOfType returns active objects only.
		return Object.FindObjectsOfType<T>().Where(c => c.name.StartsWith(_name)).ToArray();
	}

	/// <summary>Within 2 units along x: props stand apart along x.</summary>
	private static T[] at<T>(GameObject _place, string _name = "") where T : Component {
		// The comparison is strict, so something exactly 2 units away along x is left out.
		return all<T>(_name).Where(c => Mathf.Abs(c.transform.position.x - _place.transform.position.x) < 2f).ToArray();
	}

	/// <summary>The pool DamageParticles and DebrisDeath share, in queue order.</summary>
	private static ParticleSystem[] hitPool() {
		return all<ParticleSystem>("ParticleHit_White(");
	}

	/// <summary>
	/// The check compares against the defaultBreak frame for the type, so a piece that carries the
	/// right type's UVs from another mesh type does not match.
	/// </summary>
	private static bool framed(Component _piece, UvFrame.frameType _type) {
		return _piece.GetComponent<MeshFilter>().mesh.uv.SequenceEqual(UvFramesSelector.getFrame(defaultBreak, _type).uvs);
	}

	/// <summary>Events of the type while the action runs.</summary>
	private static List<PEventObject> heard(PEvent _type, System.Action _action) {
		List<PEventObject> events = new List<PEventObject>();
		Lantalin.addEventListener(_type, events.Add);
		_action();
		Lantalin.removeEventListener(_type, events.Add);
		return events;
	}

	/// <summary>
	/// Every matching entry counts, so a sound played twice gives 2.
	/// </summary>
	private static int played(string _sound) {
		return AudioController.played.Count(s => s == _sound);
	}

	[Fact]
	public void aPropLosesHealthToHitsAndBreaksAtZero() {
		startScene();
		GameModule.startGame();
		GameObject box = spawn("Box");
		AbstractHealth health = box.GetComponent<AbstractHealth>();
		Assert.True(hit(box, -25));
		Assert.Equal(15, health.currentHealth);
		Assert.True(hit(box, -25));
		Assert.Equal(0, health.currentHealth);
		Assert.Equal(100, ScoreModule.getCurrentScore());
		Host.Frame();
		Assert.True(box == null);
	}

	[Fact]
	public void aDyingPropPlaysItsPooledParticles() {
		startScene();
		GameObject box = spawn("Box");
		hit(box, -40);
		DeathParticles wood = all<DeathParticles>().Single(d => d.m_fream == Wood);
		Assert.True(wood.particleSystem.isPlaying);
		Assert.Equal(box.transform.position, wood.transform.position);
		Assert.Equal(UvFramesSelector.getFrame(sirpale1, Wood).uvs, wood.GetComponent<ParticleSystemRenderer>().mesh.uv);
	}

	[Fact]
	public void aBrokenPropBorrowsPiecesAndACoin() {
		startScene();
		GameModule.startGame();
		GameObject box = spawn("Box");
		hit(box, -40);
		BreakGeneric[] pieces = at<BreakGeneric>(box);
		Assert.InRange(pieces.Length, 1, 2);
		Assert.All(pieces, p => Assert.True(framed(p, Wood) && p.rigidbody.velocity != Vector3.zero));
		Assert.Single(at<CollectableCoin>(box));
		Assert.Equal(1, played("Debris"));
	}

	[Fact]
	public void hitsPopPiecesAndDeathReleasesTheRest() {
		startScene();
		GameModule.startGame();
		GameObject shelf = spawn("PopperShelf");
		Transform room = Room.getLatestRoom().transform;
		hit(shelf, -30);
		Rigidbody piece = room.GetComponentsInChildren<Rigidbody>().Single(r => r.name.StartsWith("Piece"));
		Assert.Equal((Vector3.up * 5f, Vector3.up), (piece.velocity, piece.angularVelocity));
		// Subtracting '0' turns the character after "Piece" into its digit, which works because
		// the five slots are numbered 0 to 4.
		int first = piece.name[5] - '0';
		hit(shelf, -120);
		// After 120 more damage, the three slots from the first popped one onward are empty,
		// wrapping modulo 5, and the fourth remains. For example, if first is 3, slots 3, 4 and 0
		// are empty and slot 1 is still active.
		Assert.Equal(new[] { false, false, false, true }, new[] { 0, 1, 2, 3 }.Select(k => shelf.transform.Find("Slot" + (first + k) % 5).gameObject.activeSelf));
		// The killing hit releases what is left, so after a frame all five pieces are loose in the
		// room.
		hit(shelf, -50);
		Host.Frame();
		Assert.Equal(5, room.GetComponentsInChildren<Rigidbody>().Count(r => r.name.StartsWith("Piece")));
	}

	[Fact]
	public void theMysteryBoxBagGivesEachRewardOnce() {
		startScene();
		GameModule.startGame();
		foreach (BoostType type in new[] { BoostType.EndBlast, BoostType.ExtraMultiplier, BoostType.ExtraTime }) {
			SaveManager.saveValue(DataKeys.getKeyForBoostUsesCount(type), 1);
		}
		for (int i = 0; i < 4; i++) {
			hit(spawn("MysteryBox"), -30);
		}
		Assert.InRange(ScoreModule.getCurrentScore(), 4000, 9999);
		Assert.Single(all<Rigidbody>("CollectableBoost"));
		Assert.InRange(all<CollectableCoin>().Length, 21, 40);
		Assert.Equal(3, played("BoxOpen"));
	}

	[Fact]
	public void healthRules() {
		startScene();
		GameModule.startGame();
		GameObject box = spawn("Box");
		AbstractHealth health = box.GetComponent<AbstractHealth>();
		DamageParticles first = box.AddComponent<DamageParticles>();
		first.m_color = Color.red;
		health.setDamageEffects(new DamageEffect[] { first, null, box.AddComponent<DamageParticles>() });
		// The -2 hit succeeds. The -5 in the same frame is refused, and no hit particle appears at
		// the box.
		Assert.True(hit(box, -2));
		Assert.False(health.changeHealthBy(-5));
		Assert.DoesNotContain(hitPool(), p => p.transform.position == box.transform.position);
		// While invulnerable the hit is refused. After invulnerability is cleared, a change in
		// that same frame is still refused.
		health.isInvulnerable = true;
		Assert.False(hit(box, -5));
		health.isInvulnerable = false;
		Assert.False(health.changeHealthBy(-5));
		// -3 runs the effects, last to first.
		Assert.True(hit(box, -3));
		// The red effect is listed first but lands in pool slot 1, which fits the effects running
		// last to first. The null entry between them causes no error.
		Assert.Equal(Color.red, hitPool()[1].startColor);
		// Worked numbers: 40 - 2 - 3 = 35, and +100 stops at the maximum of 40. The multiplier
		// 1.57 turns 40 into 62.8, read as 62. Adding 8 then makes the maximum 70.
		Assert.True(hit(box, 100));
		Assert.Equal(40, health.currentHealth);
		health.setHealthMultiplier(1.57f);
		Assert.Equal(62, health.currentHealth);
		health.setHealthAddition(8);
		Assert.Equal(70, health.getMaxHealth());
		// At zero, healing is refused and health stays 0.
		health.setHealth(0);
		Assert.False(hit(box, 10));
		Assert.Equal(0, health.currentHealth);
		health.setHealth(30);
		hit(box, -10);
		// A heal in the same frame as the hit is refused and health stays 20. One frame later it
		// restores 30, the value last given to setHealth, not 70.
		health.healToFull();
		Assert.Equal(20, health.currentHealth);
		Host.Frame();
		health.healToFull();
		Assert.Equal(30, health.currentHealth);
		// Death runs each death component once.
		Host.Frame();
		health.die();
		health.die();
		Assert.False(health.changeHealthBy(-10));
		// Dying twice adds the box's 100 only once, and a dead prop refuses further change.
		Assert.Equal(100, ScoreModule.getCurrentScore());
	}

	[Fact]
	public void healthVariants() {
		startScene();
		Host.Seed(1);
		GameObject weak = spawn("WeakProp");
		AbstractHealth health = weak.GetComponent<AbstractHealth>();
		Assert.False(hit(weak, -10));
		Assert.True(health.changeHealthBy(-10));
		Host.Seed(2);
		Assert.True(hit(spawn("WeakProp"), -10));

		GameObject joint = spawn("JointProp");
		health = joint.GetComponent<AbstractHealth>();
		// Fifty damage sets the joint prop's layer to 14 and removes its joints within a frame,
		// while the prop stays alive.
		hit(joint, -50);
		Assert.Equal(14, joint.layer);
		Host.Frame();
		Assert.Empty(joint.GetComponentsInChildren<Joint>());
		Assert.True(health.isAlive);

		GameObject machine = spawn("VendingMachine");
		health = machine.GetComponent<AbstractHealth>();
		Rigidbody glass = machine.transform.Find("Glass").rigidbody;
		// The machine accepts 60 damage and then 30 in the same frame, and refuses the next two
		// changes. The glass is then released with these physics values.
		Assert.True(hit(machine, -60));
		Assert.True(health.changeHealthBy(-30));
		Assert.False(health.changeHealthBy(-30));
		Assert.False(health.changeHealthBy(-30));
		Assert.Equal(new object[] { RigidbodyConstraints.None, Vector3.forward * 2f, 60f, 1f, 0.7f, true },
			new object[] { glass.constraints, glass.velocity, glass.mass, glass.drag, glass.angularDrag, glass.useGravity });
		// A frame later the glass joint, the coin spawner and the health component are gone, but
		// the machine object remains.
		Host.Frame();
		Assert.Null(glass.GetComponent<Joint>());
		Assert.Null(machine.GetComponentInChildren<VendingMachineCoinSpawnr>());
		Assert.Null(machine.GetComponent<AbstractHealth>());
		Assert.False(machine == null);

		// A coin per 250 damage, at least one, and a flash; none when refused before the base.
		GameObject prop = spawn("ColorDamageProp");
		health = prop.GetComponent<AbstractHealth>();
		// The first 600 gives 2 coins, since 600 / 250 = 2.4 rounded down. The second 600 in the
		// same frame adds none.
		hit(prop, -600);
		health.changeHealthBy(-600);
		Assert.Equal(2, at<CollectableCoin>(prop).Length);
		Host.Frames(3);
		// Three frames after the hit, the material's green channel is below 0.5.
		Assert.True(prop.renderer.material.color.g < 0.5f);
		hit(prop, -100);
		hit(prop, 50);
		health.isInvulnerable = true;
		hit(prop, -500);
		// The three later calls add two more coins between them, for 4 in all.
		Assert.Equal(4, at<CollectableCoin>(prop).Length);
	}

	[Fact]
	public void vendingSpawnerPaysWhileTippedUpToItsCount() {
		startScene();
		Host.Seed(35);
		// This is the first draw after seed 35. Reseeding to 35 puts the spawner's own draw back
		// in the same random state, and the final check uses that value as the coin count.
		int max = Random.Range(200, 2000);
		Host.Seed(35);
		// Out of view, so its coins go back to the pool.
		GameObject machine = (GameObject)Object.Instantiate(Resources.Load("Props/VendingMachine"), new Vector3(100f, 0f, 0f), Quaternion.identity);
		Transform target = machine.transform.Find("Target");
		// With the target only 0.3 up, no coins come in 0.3 seconds. Raising it to 1 starts the
		// payout.
		target.localPosition = Vector3.up * 0.3f;
		Host.RunFor(0.3f, 0.03f);
		Assert.Empty(at<CollectableCoin>(machine));
		target.localPosition = Vector3.up;
		Host.Frames(10, 0.005f);
		int paid = at<CollectableCoin>(machine).Length;
		Assert.InRange(paid, 2, 3);
		int frames = 0;
		// The loop keeps re-testing one reference, and Unity's null check turns true once that
		// component is destroyed. The 3000 cap bounds the wait.
		for (VendingMachineCoinSpawnr spawner = machine.GetComponentInChildren<VendingMachineCoinSpawnr>(); spawner != null && frames < 3000; frames++) {
			Host.Frame(0.03f);
		}
		// For example, if max is 500 and 3 coins were paid in the first burst, the spawner is gone
		// after 498 more frames.
		Assert.Equal(max + 1 - paid, frames);
	}

	[Fact]
	public void effectDeathsAndPools() {
		startScene();
		GameObject prop = spawn("EffectDeaths");
		prop.GetComponent<BreakJointsDeath>().die();
		Host.Frame();
		Assert.Null(prop.GetComponentInChildren<Joint>());
		Host.Seed(0);
		Assert.Single(heard(PEvent.EpicEffect, () => hit(prop, -10)));
		foreach ((string name, float y) in new[] { ("Feather", .5f), ("GlassesParticles", .5f), ("Nuke2", .5f), ("Explosion", .2f), ("Smoke", 3f), ("HammerExplosion", 1f) }) {
			Assert.Equal(new Vector3(2f, y, 3f), GameObject.Find(name + "(Clone)").transform.position);
		}
		Assert.Equal(2, at<CollectableCoin>(prop).Length);
		ParticleSystem single = at<ParticleSystem>(prop, "ParticlesSingleColor").Single();
		Assert.Equal(new Color(0f, 0f, 1f), single.startColor);
		Assert.Equal(new Color32(120, 80, 40, 255), (Color32)hitPool()[0].startColor);
		Host.Frame();
		Assert.True(single.isPlaying && hitPool()[0].isPlaying);
		FruitDeathEmiter fruit = all<FruitDeathEmiter>().Single();
		Assert.All(fruit.GetComponentsInChildren<ParticleSystem>(), p => Assert.True(p.isPlaying && p.startColor == new Color32(250, 200, 0, 255)));
		// The eleventh use takes the first again.
		for (int i = 1; i <= 10; i++) {
			DamageParticles.getNext(Vector3.right * i, Quaternion.identity, Color.red);
		}
		// The hit above used one slot, so these ten calls make eleven uses. Slot 0 ends at x = 10,
		// the last position given.
		Assert.Equal(Vector3.right * 10, hitPool()[0].transform.position);
		GameObject box = spawn("Box", -10f);
		hit(box, -3);
		Host.Frame();
		Assert.True(at<ParticleSystem>(box, "ParticleHit_White(").Single().isPlaying);
		// After another 1.1 seconds the fruit emitter has been deactivated.
		Host.RunFor(1.1f);
		Assert.False(fruit.gameObject.activeSelf);
	}

	[Fact]
	public void particlePoolsByNameAndTier() {
		foreach (int tier in new[] { 2, 1 }) {
			Host.Reset();
			TheDevice.performanceTier = tier;
			startScene();
			for (int i = 0; i < 4; i++) {
				DamageParticlePool.Execute("ParticleHit_Wood", Vector3.right * i, Quaternion.identity);
			}
			ParticleSystem[] wood = all<ParticleSystem>("ParticleHit_Wood");
			Assert.Equal(tier == 1 ? 1 : 3, wood.Length);
			// With three systems, requests 0, 1 and 2 each take one, and request 3 reuses the
			// first, which puts it at x = 3. With one system, every request reuses it.
			Assert.Equal(Vector3.right * 3, wood[0].transform.position);
			Assert.Equal(tier == 1 ? 60 : 300, wood[0].maxParticles);
			hit(spawn("Box"), -40);
			Assert.Equal(tier == 1 ? 10 : 50, all<DeathParticles>().Single().particleSystem.maxParticles);
		}
		PropBreakPool.GenericBreakCount = 20;
		// An unknown name only logs "no such particles ", with no exception.
		DamageParticlePool.Execute("Nope", Vector3.zero, Quaternion.identity);
		Assert.Contains("no such particles ", Debug.messages);
	}

	[Fact]
	public void pieceKindsCoinsAudioAndLimits() {
		startScene();
		GameModule.startGame();
		GameObject prop = spawn("Breakables");
		hit(prop, -10);
		BreakGeneric[] generic = at<BreakGeneric>(prop);
		Assert.Equal(3, generic.Count(g => !g.vertexColored && framed(g, Metal)));
		Assert.Equal(2, generic.Count(g => g.vertexColored && g.GetComponent<MeshFilter>().mesh.colors32.Count(c => c.b == 30) == 3));
		Assert.Equal(4, at<Rigidbody>(prop, "breakBook").Length);
		Assert.Single(Room.getLatestRoom().GetComponentsInChildren<Rigidbody>(), r => r.name == "breakCartDynamic(Clone)");
		Assert.Equal(4, at<CollectableCoin>(prop).Length);
		Assert.Equal(1, played("Debris"));
		// After the game: no coins; tier 0 overrides the limits.
		GameModule.endGame();
		Host.Seed(0);
		for (int tier = 0; tier < 3; tier += 2) {
			prop = spawn("Breakables", 10f + tier * 5f);
			// The tier is set after spawning but before the hit, and x is spaced by 5 so the
			// counts stay apart. Tier 0 gives one plain piece and plays no new Debris. Tier 2
			// follows the limit of 5 and plays Debris.
			TheDevice.performanceTier = tier;
			prop.GetComponentInChildren<PropBreakEffect>().setPieceLimits(5, 6);
			hit(prop, -10);
			Assert.Equal(tier == 0 ? 1 : 5, at<BreakGeneric>(prop).Count(g => !g.vertexColored));
			Assert.Empty(at<CollectableCoin>(prop));
			Assert.Equal(tier == 0 ? 1 : 2, played("Debris"));
			Host.Frame(0.2f);
		}
		// 16 books asked of three pools of 5.
		hit(spawn("Breakables", -10f), -10);
		// The combined count of books ends between 6 and 15.
		Assert.InRange(all<Rigidbody>("breakBook").Length, 6, 15);
	}

	[Fact]
	public void eachParkedPieceIsLentOnce() {
		startScene();
		Host.RunFor(1f);
		HashSet<GameObject> lent = new HashSet<GameObject>();
		for (GameObject piece; (piece = PropBreakPool.borrowGeneric(Vector3.zero, Quaternion.identity, UvFrame.frameType.Wood)) != null; ) {
			Assert.True(lent.Add(piece));
		}
		Assert.Equal(PropBreakPool.GenericBreakCount * 3, lent.Count);
	}

	[Fact]
	public void piecesGoBackWhenHiddenOnPrepareOrInTime() {
		startScene();
		GameModule.startGame();
		GameObject far = spawn("Breakables", 100f), near = spawn("Breakables");
		hit(far, -10);
		hit(near, -10);
		BreakGeneric[] hidden = at<BreakGeneric>(far), shown = at<BreakGeneric>(near);
		Rigidbody[] books = at<Rigidbody>(near, "breakBook");
		Host.RunFor(0.4f);
		// At 0.4 seconds the far pieces, out of view, are still active. By 0.6 they are parked.
		Assert.All(hidden, p => Assert.True(p.gameObject.activeSelf));
		shown[0].transform.position = Vector3.up * 100f;
		shown[1].SendMessage("OnPrepareScene");
		Host.RunFor(0.2f);
		Assert.All(hidden.Concat(shown.Take(2)), p => Assert.Equal(Vector3.one * -9999f, p.transform.position));
		Assert.True(shown[2].gameObject.activeSelf);
		// Books are still active at about 14.6 seconds and parked by about 15.6.
		Host.RunFor(14f, 0.5f);
		Assert.All(books, b => Assert.True(b.gameObject.activeSelf));
		Host.RunFor(1f, 0.5f);
		Assert.All(books, b => Assert.Equal(Vector3.one * -9999f, b.transform.position));
	}

	[Fact]
	public void mysteryBoxBreaksPlainWithoutCoinsOrBoosts() {
		startScene();
		GameModule.startGame();
		GameModule.endGame();
		List<PEventObject> texts = heard(PEvent.EffectText, () => {
			for (int i = 0; i < 3; i++) {
				hit(spawn("MysteryBox"), -30);
				Host.Frame(0.2f);
			}
		});
		Assert.Equal("Lucky", ((MessagePEventObject)texts.Single()).message);
		Assert.InRange(ScoreModule.getCurrentScore(), 4000, 9999);
		Assert.Empty(all<CollectableCoin>());
		Assert.Empty(all<Rigidbody>("CollectableBoost"));
		Assert.Equal(2, played("Debris"));

		// Only a boost with uses drops, and as its own prefab.
		SaveManager.saveValue(DataKeys.getKeyForBoostUsesCount(BoostType.ExtraTime), 1);
		for (int i = 0; i < 12; i++) {
			hit(spawn("MysteryBox"), -30);
		}
		Assert.NotEmpty(all<Rigidbody>("CollectableBoost"));
		Assert.All(all<Rigidbody>("CollectableBoost"), b => Assert.StartsWith("CollectableBoostHourGlass", b.name));
	}
}
