/*
 * Scales this object's quad so that its texture spans a fixed share of the camera's view width
 * with the texture's aspect kept, and shrinks it when it would grow too tall. scale must run
 * first, because it picks the camera (falling back to the main one) and reads the texture size
 * that setAspect uses. Pressing A re-runs setAspect with the stored values.
 */
using UnityEngine;

public class ScaleToHeight : MonoBehaviour {
	public Camera targetCamera;

	public float targetWidth;
	public float targetHeight;
	public float targetAspect;
	public float aspectDifference;
	public float cameraAspect;
	public float divider = 1.17f;

	public void scale() {
		if (targetCamera == null) {
			targetCamera = Camera.main;
		}
		
		Material mat = gameObject.renderer.material;
		targetWidth = mat.mainTexture.width;
		targetHeight = mat.mainTexture.height;
		
		setAspect();
	}
	private void setAspect() {
		targetAspect = targetWidth/targetHeight;
		
		Vector3 p0 = targetCamera.ViewportToWorldPoint(new Vector3(0, 0, 0));
		// The width is measured across 0.9 of the viewport and then divided by divider. For
		// example, a 11.7-unit view gives 10.53 / 1.17 = 9 units.
		Vector3 p1 = targetCamera.ViewportToWorldPoint(new Vector3(0.9f, 0f, 0f));
		Vector3 p3 = targetCamera.ViewportToWorldPoint(new Vector3(0, 1, 0));

		float screenHeight = Vector3.Distance(p3, p0);
		float worldWidth = Vector3.Distance(p0, p1) / divider;
		
		float worldHeight = worldWidth / targetAspect;	
			
		
		//PPATCH: Jos kuva näkyisi screenin yli, skaalataan, niin että toimii
		if (worldHeight > screenHeight*0.7f) {
				aspectDifference = screenHeight / worldHeight*0.7f;
		} else {
				aspectDifference = 1.0f;
		}
		transform.localScale = new Vector3(worldWidth * aspectDifference, worldHeight * aspectDifference, 1);
	}
	
	void Update () {
		if (Input.GetKeyUp(KeyCode.A)) {
			setAspect();
		}
	}
}
