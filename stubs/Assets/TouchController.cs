// Stand-in for the touch-controls asset: the controller and its named touch zones keep their on/shown state.
using UnityEngine;

public class TouchController : MonoBehaviour
{
	[System.Serializable]
	public class TouchZone
	{
		public string name;
		public bool enabled, visible;
		public void Enable(bool state) { enabled = state; }
		public void Show(bool state) { visible = state; }
	}

	public TouchZone[] touchZones = new TouchZone[0];
	public bool controllerEnabled;

	public void EnableController() { controllerEnabled = true; }
}
