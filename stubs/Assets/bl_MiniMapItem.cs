// Stand-in for the minimap asset's marker: a marker of Size 0 is hidden. Nothing is drawn.
using UnityEngine;

public class bl_MiniMapItem : MonoBehaviour
{
	public float Size = 8;
}
