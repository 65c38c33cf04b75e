/*
 * Exercises letters, UV frames, death particles, prop values, prop names and picture scaling
 * through GameTest's simulated Host, which steps frames and time, seeds randomness and feeds key
 * input. Each test spawns prefabs from Resources or builds objects by hand, advances the Host a
 * fixed number of frames and then asserts on transforms, meshes, components and logged messages.
 * Tests that read scene objects such as the DeathParticles pool, the latest room or the main
 * camera call startScene first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class PartsTests : GameTest {
	/// <summary>
	/// The as-cast gives null if the loaded asset is not a GameObject, so a wrong path fails later
	/// at the first member access.
	/// </summary>
	private static GameObject spawn(string _path) {
		return Object.Instantiate(Resources.Load(_path)) as GameObject;
	}

	/// <summary>
	/// Traces one letter-complete effect over 30 frames. At frame 2 the highlight is still off. At
	/// frame 15 it is on, the letter is at scale 2 and LetterRoot has swung 5 degrees. At frame 30
	/// the scale is back to 1, the swing reads 10 degrees and the rays have turned 30 degrees.
	/// </summary>
	[Fact]
	public void aCompletedLetterBouncesAndLightsUpWhileLettersSwing() {
		startScene();
		GameObject letter = spawn("Letters/Letter");
		MessageLetterEffect effect = new GameObject("Message").AddComponent<MessageLetterEffect>();
		GameObject highlight = letter.transform.Find("Highlight").gameObject;
		Transform rays = letter.transform.Find("Rays");
		Transform swing = letter.transform.Find("LetterRoot");
		// The rays' starting angle is read after one frame, and the last check compares against
		// it, so it tests how far the rays turned rather than an absolute angle.
		Host.Frame();
		float raysStart = rays.localEulerAngles.z;
		effect.showLetterCompleteEffect(letter.GetComponent<Letter>());
		Host.Frames(2);
		Assert.False(highlight.activeSelf);
		Host.Frames(13);
		Assert.True(highlight.activeSelf);
		Assert.Equal(2.0, letter.transform.localScale.x, 3);
		Assert.Equal(5.0, swing.localEulerAngles.z, 1);
		Host.Frames(15);
		Assert.Equal(1.0, letter.transform.localScale.x, 3);
		Assert.Equal(10.0, swing.localEulerAngles.z, 1);
		Assert.Equal(30.0, rays.localEulerAngles.z - raysStart, 1);
	}

	/// <summary>
	/// The effect runs a second time at the first bounce's peak and leaves the letter at scale 4,
	/// not 2. Each bounce scales from whatever scale it finds, so 2 becomes 4.
	/// </summary>
	[Fact]
	public void letterTweensTakeTheirScalesAndTierOneDropsTheRays() {
		GameObject letter = spawn("Letters/Letter");
		MessageLetterEffect effect = new GameObject("Message").AddComponent<MessageLetterEffect>();
		effect.showLetterCompleteEffect(letter.GetComponent<Letter>());
		Host.Frames(15);
		effect.showLetterCompleteEffect(letter.GetComponent<Letter>());
		Host.Frames(15);
		Assert.Equal(4.0, letter.transform.localScale.x, 3);

		// Slam starts from the scale set here. One frame in, the scale is at most 0.5. Twelve
		// frames in, with 0.2 passed, it reads 1.1 whatever the starting 3 was.
		letter.transform.localScale = Vector3.one * 3f;
		effect.Slam(letter, 0.2f);
		Host.Frame();
		Assert.InRange(letter.transform.localScale.x, 0f, 0.5f);
		Host.Frames(11);
		Assert.Equal(1.1, letter.transform.localScale.x, 3);

		// The tier is set before spawning, so the new letter starts on tier 1. It ends with no
		// Rays child and a null RaysRoot, yet LetterRoot still swings, and no logged message
		// starts with "Exception".
		TheDevice.performanceTier = 1;
		GameObject low = spawn("Letters/Letter");
		Host.Frames(15);
		Assert.Null(low.GetComponent<LetterAnimations>().RaysRoot);
		Assert.Null(low.transform.Find("Rays"));
		Assert.NotEqual(0f, low.transform.Find("LetterRoot").localEulerAngles.z);
		Assert.Empty(Debug.messages.FindAll(m => m.StartsWith("Exception")));
	}

	[Fact]
	public void theSelectorsFramesReachDeathParticlesAndPieces() {
		startScene();
		Transform pool = GameObject.Find("DeathParticles").transform;
		Assert.Equal(Enum.GetValues(typeof(UvFrame.frameType)).Length, pool.childCount);
		for (int i = 0; i < pool.childCount; i++) {
			DeathParticles particles = pool.GetChild(i).GetComponent<DeathParticles>();
			Mesh mesh = particles.GetComponent<MeshFilter>().mesh;
			Assert.Equal(UvFramesSelector.getFrame(UvFramesSelector.meshType.sirpale1, particles.m_fream).uvs, mesh.uv);
			Assert.Same(mesh, particles.GetComponent<ParticleSystemRenderer>().mesh);
			Assert.Equal(50, particles.particleSystem.maxParticles);
			if (particles.m_fream == UvFrame.frameType.Metal) {
				Assert.Equal(new Vector2(0.1111f, 0.5f), mesh.uv[0]);
			}
		}
		// The prefab's shared mesh keeps its own UVs, so the per-type UVs above live only on
		// instance meshes.
		Assert.Equal(new Vector2(1f, 0f), Resources.Load<MeshFilter>("Effects/DeathParticles/Particles").sharedMesh.uv[1]);

		// A borrowed Metal break piece has a different first UV from the Metal particle mesh, so
		// pieces and particles draw their frames from different mesh types.
		GameObject piece = PropBreakPool.borrowGeneric(Vector3.zero, Quaternion.identity, UvFrame.frameType.Metal);
		Assert.Equal(new Vector2(0.1111f, 0f), piece.GetComponent<MeshFilter>().mesh.uv[0]);
	}

	[Fact]
	public void uvFramesAreRecordedSetAndCopied() {
		Vector2[] first = { new Vector2(0.1f, 0.2f), new Vector2(0.3f, 0.4f) };
		Vector2[] second = { new Vector2(0.5f, 0.6f), new Vector2(0.7f, 0.8f) };
		Mesh shared = new Mesh();
		shared.uv = first;
		GameObject holder = new GameObject("Frames");
		GameObject child = new GameObject("Piece");
		child.transform.parent = holder.transform;
		child.AddComponent<MeshFilter>().sharedMesh = shared;
		UvFrame frame = holder.AddComponent<UvFrame>();
		frame.findTargetMesh();
		frame.RecordFrame(UvFrame.frameType.Gold);
		Assert.Null(frame.getFrameData(UvFrame.frameType.MysteryBox));
		// The shared mesh is overwritten before SetUv(Gold), so the return to the first UVs shows
		// that a stored copy is written back.
		shared.uv = second;
		frame.SetUv(UvFrame.frameType.Gold);
		Assert.Equal(first, shared.uv);
		frame.SetUv(UvFrame.frameType.Wood);
		Assert.Equal(first, shared.uv);
		Assert.Contains(Debug.messages, m => m.StartsWith("uvframe failed"));

		// After SetUvFrameData, the one-entry array is reported as Wood's data. Recording Metal
		// afterwards still stores the current mesh UVs under Metal, and MysteryBox stays empty.
		frame.SetUvFrameData(new UvFrameData[] { new UvFrameData { uvs = second } });
		frame.RecordFrame(UvFrame.frameType.Metal);
		Assert.Equal(second, frame.getFrameData(UvFrame.frameType.Wood).uvs);
		Assert.Equal(first, frame.getFrameData(UvFrame.frameType.Metal).uvs);
		Assert.Null(frame.getFrameData(UvFrame.frameType.MysteryBox));

		// The object is inactive while its components are added, so the uv field is set before the
		// object wakes. Once active, the filter's own mesh gets the second UVs and the shared mesh
		// keeps the first.
		GameObject single = new GameObject("Single");
		single.SetActive(false);
		single.AddComponent<MeshFilter>().sharedMesh = shared;
		single.AddComponent<SingleMeshFrame>().uv = second;
		single.SetActive(true);
		Assert.Equal(second, single.GetComponent<MeshFilter>().mesh.uv);
		Assert.Equal(first, shared.uv);

		// A DeathParticles added by hand and set to Gold caps particles at 1000, not the 50 seen
		// on the scene pool. It puts Gold's sirpale1 UVs on the renderer mesh.
		DeathParticles particles = spawn("Effects/DeathParticles/Particles").AddComponent<DeathParticles>();
		particles.setFrame(UvFrame.frameType.Gold);
		Assert.Equal(1000, particles.particleSystem.maxParticles);
		Assert.Equal(UvFramesSelector.getFrame(UvFramesSelector.meshType.sirpale1, UvFrame.frameType.Gold).uvs, particles.GetComponent<ParticleSystemRenderer>().mesh.uv);
	}

	[Fact]
	public void aBrokenPropScoresItsValueAndSmokeRemovesItself() {
		startScene();
		GameModule.startGame();
		Host.Frame();
		BaseProp prop = Array.Find(Room.getLatestRoom().GetComponentsInChildren<BaseProp>(), p => p.GetComponent<NextRoomDoor>() == null && p.GetComponent<MysteryBoxBreakEffect>() == null);
		int value = prop.GetComponent<PropValue>().getValue();
		prop.GetComponent<AbstractHealth>().changeHealthBy(-10000);
		Host.Frame();
		Assert.Equal(value, ScoreModule.getCurrentScore());

		GameObject smoke = EffectLibrary.CreateSmoke(Vector3.zero);
		Host.RunFor(1.9f);
		// Unity's overloaded == makes a destroyed object compare equal to null, so this checks the
		// smoke has not been destroyed yet.
		Assert.False(smoke == null);
		Host.RunFor(0.2f);
		Assert.True(smoke == null);
	}

	[Fact]
	public void propPartsSetThemselvesUpOnWake() {
		Host.Seed(3);
		GameObject prop = spawn("Props/SetUpProp");
		Transform wobbly = prop.transform.Find("Wobbly");
		Assert.Equal(new Vector3(0f, -0.5f, 0.25f), prop.rigidbody.centerOfMass);
		Assert.Equal(Color.red, prop.renderer.material.color);
		Assert.Equal(Color.white, Resources.Load<Renderer>("Props/SetUpProp").sharedMaterial.color);
		Assert.Equal(80, prop.GetComponent<PropEstimatedValue>().getValue());
		Assert.Equal(50, wobbly.GetComponent<PropEstimatedValue>().getValue());
		// Both are set to 100, yet the parent reports 300 and the child 100. The parent's reported
		// value is therefore not just the amount set on it.
		prop.GetComponent<PropValue>().setValue(100);
		wobbly.GetComponent<PropValue>().setValue(100);
		Assert.Equal(300, prop.GetComponent<PropValue>().getValue());
		Assert.Equal(100, wobbly.GetComponent<PropValue>().getValue());

		// Each of the thirty copies draws its own centre of mass. All stay within 0.2, 0.5 and 1
		// of zero on x, y and z, and some land past -0.1 on x or past 0.5 on z, so the offset
		// differs per copy.
		List<Vector3> centres = new List<Vector3>();
		for (int i = 0; i < 30; i++) {
			centres.Add((Object.Instantiate(wobbly.gameObject) as GameObject).rigidbody.centerOfMass);
		}
		Assert.All(centres, c => Assert.True(Mathf.Abs(c.x) <= 0.2f && Mathf.Abs(c.y) <= 0.5f && Mathf.Abs(c.z) <= 1f));
		Assert.Contains(centres, c => c.x < -0.1f);
		Assert.Contains(centres, c => c.z > 0.5f);
	}

	[Fact]
	public void propNamesTakeTheSingularThePluralOrAnAddedS() {
		Assert.Equal("Table", PropNames.getName(PropType.Table, 1));
		Assert.Equal("Tables", PropNames.getName(PropType.Table, 3));
		Assert.Equal("Boxes", PropNames.getName(PropType.Box, 0));
		Assert.Equal("Shelves", PropNames.getName(PropType.Shelf, 2));
		Assert.Equal("Electronics", PropNames.getName(PropType.Electronics, 5));
		Assert.Throws<KeyNotFoundException>(() => PropNames.getName(PropType.DEFAULT));
	}

	[Fact]
	public void aPictureScalesToTheViewAndShrinksToFitItsHeight() {
		startScene();
		ScaleToHeight picture = spawn("Props/SetUpProp").GetComponentInChildren<ScaleToHeight>();
		picture.scale();
		Assert.Equal(54.701, picture.transform.localScale.x, 2);
		Assert.Equal(27.350, picture.transform.localScale.y, 2);

		picture.renderer.material.mainTexture = new Texture { width = 512, height = 512 };
		picture.scale();
		Assert.Equal(28.0, picture.transform.localScale.y, 2);
		Assert.Equal(28.0, picture.transform.localScale.x, 2);

		// After one frame the new orthographic size has changed nothing. scale only runs again on
		// the frame where A is released, and then it halves the height to 14.
		Camera.main.orthographicSize = 10f;
		Host.Frame();
		Assert.Equal(28.0, picture.transform.localScale.y, 2);
		Host.SetKeyUp(KeyCode.A);
		Host.Frame();
		Assert.Equal(14.0, picture.transform.localScale.y, 2);
	}
}
