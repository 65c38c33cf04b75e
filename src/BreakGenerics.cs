/*
 * Swaps UV coordinates on meshes so that they show a different region of a shared texture.
 * SingleMeshFrame applies a fixed UV array once on Awake. UvFrame keeps one saved UV set per
 * frameType, indexed by the enum's integer value, and copies the chosen set onto its target mesh.
 * RecordFrame saves the target mesh's current UVs into that table, so findTargetMesh or a
 * serialized mesh must be set first.
 */
using System;
using UnityEngine;

public class SingleMeshFrame : MonoBehaviour{
	[SerializeField]
	public Vector2[] uv;

	private void Awake(){
		gameObject.GetComponent<MeshFilter>().mesh.uv = uv;
	}
}

public class UvFrame : MonoBehaviour{
	
	public enum frameType{
		Wood,
		DarkWood,
		Metal,
		OfficeWood,
		White,
		MallWood,
		Red,
		Black,
		Blue,
		ComputerWhite,
		PingPongGreen,
		StatueGrey,
		WcDoor,
		Glass,
		Server,
		World,
		Gold,
		MysteryBox,
	}

	[SerializeField]
	private Mesh targetMesh;

	[SerializeField]
	private UvFrameData[] uvData;

	public void SetUv(frameType _type){
		try{
		// An index outside uvData, a null table or a null entry throws here. The catch only logs
		// the error and leaves the mesh unchanged.
		UvFrameData _data = uvData[(int) _type];
			targetMesh.uv = _data.uvs;
		}
		catch (Exception _ex){
			Debug.Log("uvframe failed " + _ex.Message);
		}
	}

	public void SetUvFrameData(UvFrameData[] _uvData){
		uvData = _uvData;
	}

	public UvFrameData getFrameData(frameType _type){
		return uvData[(int) _type];
	}

	public void findTargetMesh(){
		targetMesh =  gameObject.GetComponentInChildren<MeshFilter>().sharedMesh;
	}

	public void RecordFrame(frameType _type){
		UvFrameData _data = new UvFrameData();

		_data.uvs = targetMesh.uv;
		int _typeCount = System.Enum.GetValues ( typeof ( frameType ) ).Length;

		if (uvData == null)
		{
			uvData = new UvFrameData[_typeCount];
		}
		else if (uvData.Length < _typeCount)
		{
			// Grows the table to one slot per enum value and keeps existing entries at their
			// indices. For example, a 10-entry array becomes 18 entries.
			UvFrameData[] _newFrameData = new UvFrameData[_typeCount];
			uvData.CopyTo(_newFrameData,0);
			uvData = _newFrameData;

			Debug.Log(uvData.Length);
		}
		uvData[(int)_type] = _data;
	}

}

[System.Serializable]
public class UvFrameData{
	public Vector2[] uvs;
}
