/*
 * Applies myColorTint to the renderer's material instance on Awake or recolor, and does nothing
 * without a renderer.
 */
using UnityEngine;

public class MaterialInstanceColor : MonoBehaviour {
 
	public Renderer myRenderer;
	public Color myColorTint;
	
	public void Awake(){
		recolor();
	}
	
	public void recolor(){
		if(myRenderer != null){
			myRenderer.material.color = myColorTint;
		}
	}
}
