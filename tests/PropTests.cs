using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class PropTests : GameTest {
	private static readonly Vector3 storage = new Vector3(-9999f, -9999f, -9999f);

	public PropTests() {
		// Static state that outlives a scene in one process.
		CoinSpawner.areCoinsAllowed = false;
		MysteryBoxBreakEffect.disableCoins();
		typeof(MysteryBoxBreakEffect).GetField("rewardType", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
		PropBreakPool.GenericBreakCount = 20;
	}

	private static GameObject spawn(string _name, float _x = 0f) {
		GameObject prop = (GameObject)Object.Instantiate(Resources.Load("Props/" + _name));
		prop.transform.position += Vector3.right * _x;
		Host.Frame();
		return prop;
	}

	/// <summary>A hit in a new frame.</summary>
	private static bool hit(GameObject _prop, int _change) {
		Host.Frame();
		return _prop.GetComponent<AbstractHealth>().changeHealthBy(_change);
	}

	/// <summary>Active objects within 2 units of the place on the ground plane.</summary>
	private static T[] at<T>(GameObject _place) where T : Component {
		Vector3 p = _place.transform.position;
		return Object.FindObjectsOfType<T>().Where(c => Mathf.Abs(c.transform.position.x - p.x) < 2f && Mathf.Abs(c.transform.position.z - p.z) < 2f).ToArray();
	}

	private static Rigidbody[] named(GameObject _place, string _prefix) {
		return at<Rigidbody>(_place).Where(r => r.name.StartsWith(_prefix)).ToArray();
	}

	/// <summary>The pool DamageParticles and DebrisDeath share, in queue order.</summary>
	private static ParticleSystem[] hitPool() {
		return Object.FindObjectsOfType<ParticleSystem>().Where(p => p.name == "ParticleHit_White(Clone)").ToArray();
	}

	private static Vector2[] frame(UvFramesSelector.meshType _mesh, UvFrame.frameType _type) {
		return UvFramesSelector.getFrame(_mesh, _type).uvs;
	}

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
		Assert.False(health.isAlive);
		Assert.Equal(100, ScoreModule.getCurrentScore());
		Host.Frame();
		Assert.True(box == null);
	}

	[Fact]
	public void aDyingPropPlaysItsParticlesAndEffects() {
		startScene();
		GameObject box = spawn("Box");
		hit(box, -5);
		Assert.Contains(hitPool(), p => p.transform.position == box.transform.position);
		hit(box, -40);
		DeathParticles wood = Object.FindObjectsOfType<DeathParticles>().Single(d => d.m_fream == UvFrame.frameType.Wood);
		Assert.True(wood.particleSystem.isPlaying);
		Assert.Equal(box.transform.position, wood.transform.position);
		Assert.Equal(frame(UvFramesSelector.meshType.sirpale1, UvFrame.frameType.Wood), wood.GetComponent<ParticleSystemRenderer>().mesh.uv);
		GameObject prop = spawn("EffectDeaths");
		hit(prop, -10);
		Assert.True(GameObject.Find("HammerExplosion(Clone)").particleSystem.isPlaying);
	}

	[Fact]
	public void aBrokenPropBorrowsPiecesAndACoin() {
		startScene();
		GameModule.startGame();
		GameObject box = spawn("Box");
		hit(box, -40);
		BreakGeneric[] pieces = at<BreakGeneric>(box);
		Assert.InRange(pieces.Length, 1, 2);
		Assert.All(pieces, p => Assert.Equal(frame(UvFramesSelector.meshType.defaultBreak, UvFrame.frameType.Wood), p.GetComponent<MeshFilter>().mesh.uv));
		Assert.All(pieces, p => Assert.True(p.rigidbody.velocity.magnitude > 0f));
		Assert.Single(at<CollectableCoin>(box));
		Assert.Equal(1, played("Debris"));
	}

	[Fact]
	public void hitsPopPiecesAndDeathReleasesTheRest() {
		startScene();
		GameModule.startGame();
		GameObject shelf = spawn("PopperShelf");
		Transform room = Room.getLatestRoom().transform;
		hit(shelf, -60);
		Rigidbody piece = named(shelf, "Piece").Single();
		Assert.Same(room, piece.transform.parent);
		Assert.Equal(new Vector3(0f, 5f, 0f), piece.velocity);
		Assert.Equal(new Vector3(0f, 1f, 0f), piece.angularVelocity);
		hit(shelf, -140);
		Host.Frame();
		Assert.True(shelf == null);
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
		Assert.Single(Object.FindObjectsOfType<Rigidbody>(), r => r.name.StartsWith("CollectableBoost"));
		// 20 to 39 coins, and the plain break's one.
		Assert.InRange(Object.FindObjectsOfType<CollectableCoin>().Length, 21, 40);
		Assert.Equal(3, played("BoxOpen"));
		Assert.Equal(1, played("ScoreReward"));
	}
	[Fact]
	public void healthRules() {
		startScene();
		GameModule.startGame();
		GameObject box = spawn("Box");
		AbstractHealth health = box.GetComponent<AbstractHealth>();
		DamageParticles first = box.AddComponent<DamageParticles>(), last = box.AddComponent<DamageParticles>();
		first.m_color = Color.red;
		last.m_color = Color.black;
		health.setDamageEffects(new DamageEffect[] { first, null, last });
		// Once a frame; -2 runs no effects.
		Assert.True(hit(box, -2));
		Assert.False(health.changeHealthBy(-5));
		Assert.Equal(38, health.currentHealth);
		Assert.DoesNotContain(hitPool(), p => p.transform.position == box.transform.position);
		// A refused hit uses up the frame too.
		health.isInvulnerable = true;
		Assert.False(hit(box, -5));
		health.isInvulnerable = false;
		Assert.False(health.changeHealthBy(-5));
		// -3 runs the effects, last to first.
		Assert.True(hit(box, -3));
		ParticleSystem[] pool = hitPool();
		Assert.Equal(new[] { Color.black, Color.red }, new[] { pool[0].startColor, pool[1].startColor });
		Assert.True(hit(box, 100));
		Assert.Equal(40, health.currentHealth);
		health.setHealthMultiplier(1.555f);
		Assert.Equal(62, health.currentHealth);
		health.setHealthAddition(8);
		Assert.Equal(70, health.getMaxHealth());
		health.setHealth(0);
		Assert.False(hit(box, 10));
		Assert.Equal(0, health.currentHealth);
		// healToFull goes through the hit of the frame.
		health.setHealth(30);
		hit(box, -10);
		health.healToFull();
		Assert.Equal(20, health.currentHealth);
		Host.Frame();
		health.healToFull();
		Assert.Equal(30, health.currentHealth);
		// Death runs each death component once; a dead prop refuses hits; gone at the frame's end.
		Host.Frame();
		health.die();
		health.die();
		Assert.False(health.changeHealthBy(-10));
		Assert.Equal(100, ScoreModule.getCurrentScore());
		Assert.False(box == null);
		Host.Frame();
		Assert.True(box == null);
	}

	[Fact]
	public void weakJointAndVendingMachineHealth() {
		startScene();
		Host.Seed(1);
		GameObject weak = spawn("WeakProp");
		AbstractHealth health = weak.GetComponent<AbstractHealth>();
		Assert.False(hit(weak, -10));
		Assert.True(health.changeHealthBy(-10));
		Assert.Equal(40, health.currentHealth);
		Host.Seed(2);
		Assert.True(hit(spawn("WeakProp"), -10));

		GameObject joint = spawn("JointProp");
		health = joint.GetComponent<AbstractHealth>();
		for (int i = 0; i < 2; i++) {
			joint.layer = 0;
			health.setHealth(20);
			hit(joint, -20);
			Assert.Equal(14, joint.layer);
		}
		Host.Frame();
		Assert.Empty(joint.GetComponentsInChildren<Joint>());
		Assert.False(joint == null);

		GameObject machine = spawn("VendingMachine");
		health = machine.GetComponent<AbstractHealth>();
		Rigidbody glass = machine.transform.Find("Glass").rigidbody;
		Assert.True(hit(machine, -60));
		Assert.True(health.changeHealthBy(-30));
		Assert.False(health.changeHealthBy(-30));
		Assert.Equal(RigidbodyConstraints.None, glass.constraints);
		Assert.Equal(new Vector3(0f, 0f, 2f), glass.velocity);
		Assert.Equal(new[] { 60f, 1f, 0.7f }, new[] { glass.mass, glass.drag, glass.angularDrag });
		Assert.True(glass.useGravity);
		Host.Frame();
		Assert.Null(glass.GetComponent<Joint>());
		Assert.Null(machine.GetComponentInChildren<VendingMachineCoinSpawnr>());
		Assert.Null(machine.GetComponent<AbstractHealth>());
		Assert.False(machine == null);
	}

	[Fact]
	public void vendingMachineSpawnerPaysCoinsWhileTippedAtItsRateUpToItsCount() {
		startScene();
		Host.Seed(35);
		int max = Random.Range(200, 2000);
		Host.Seed(35);
		// Out of view, so its coins go back to the pool.
		GameObject machine = (GameObject)Object.Instantiate(Resources.Load("Props/VendingMachine"), new Vector3(100f, 0f, 0f), Quaternion.identity);
		Transform target = machine.transform.Find("Target");
		target.localPosition = Vector3.up * 0.3f;
		Host.RunFor(0.3f, 0.03f);
		Assert.Empty(at<CollectableCoin>(machine));
		target.localPosition = Vector3.up;
		Host.Frames(10, 0.005f);
		int paid = at<CollectableCoin>(machine).Length;
		Assert.InRange(paid, 2, 3);
		int frames = 0;
		for (VendingMachineCoinSpawnr spawner = machine.GetComponentInChildren<VendingMachineCoinSpawnr>(); spawner != null && frames < 3000; frames++) {
			Host.Frame(0.03f);
		}
		Assert.Equal(max + 1 - paid, frames);
	}

	[Fact]
	public void colourDamageBorrowsACoinPer250AndFlashes() {
		startScene();
		GameObject prop = spawn("ColorDamageProp");
		AbstractHealth health = prop.GetComponent<AbstractHealth>();
		hit(prop, -600);
		health.changeHealthBy(-600);
		Assert.Equal(2, at<CollectableCoin>(prop).Length);
		Host.Frames(3);
		Assert.True(prop.renderer.material.color.g < 0.5f);
		hit(prop, -100);
		hit(prop, 50);
		Assert.Equal(4, at<CollectableCoin>(prop).Length);
		health.isInvulnerable = true;
		hit(prop, -500);
		Assert.Equal(4, at<CollectableCoin>(prop).Length);
	}
}
