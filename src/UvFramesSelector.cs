/*
 * Looks up saved UV frames by mesh kind and frame type, using both enum values as array indices.
 * The static accessors load one shared selector from resources on first use.
 */
using UnityEngine;

public class UvFramesSelector : MonoBehaviour{

	public enum meshType{
		defaultBreak,
		sirpale1
	}

	private static UvFramesSelector instance;

	[SerializeField]
	private UvFrame[] frameList;

	public static void Init(){
		if (instance == null){
			instance = ResourcesHelper.Load<UvFramesSelector>("Breaks/FrameSelector");
		}
	}

	public UvFrameData getFrameInternal(meshType _mesh, UvFrame.frameType _frame){
		return frameList[(int) _mesh].getFrameData(_frame);
	}

	public static UvFrameData getFrame(meshType _mesh, UvFrame.frameType _frame){
		Init();
		return instance.getFrameInternal(_mesh, _frame);
	}

	public UvFrame getFrameList(meshType _mesh){
		return frameList[(int) _mesh];
	}
}
