/*
 * Holds an entity's visual state: scale, color, a counted list of sprite anchors, and an optional
 * GameObject with its initial scale.
 */
using UnityEngine;

public struct FVisualData
{
	public float scale;

	public Color color;

	public int anchorCount;

	public FEntityAnchorSprite[] anchorList;

	public bool hasGameObject;

	public float gameObjectInitialScale;

	public GameObject gameObject;
}
