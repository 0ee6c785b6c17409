/*
 * Swaps this object's Image sprite for the imageSprites entry at the given index.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpriteChanger : MonoBehaviour {

	public Sprite[] imageSprites;
	[HideInInspector]
	public int counter;

	public void SetSprite(int index)
	{
		GetComponent<Image> ().sprite = imageSprites [index];
	}
}
