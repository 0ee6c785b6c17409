/*
 * Reports the tag of each collider it enters to its QuestManager, then removes itself destroyDelay
 * seconds after setup.
 */
using UnityEngine;

public class TriggerObject : MonoBehaviour {

	public QuestManager manager;
	public float destroyDelay = 5f;

	public void SetTriggerObject(QuestManager qmanager)
	{
		if (qmanager) 
		{
			manager = qmanager;
		}
		Invoke ("Destroy", destroyDelay);
	}

	void OnTriggerEnter(Collider other)
	{
		if (manager) 
		{
			manager.targetGoal (other.tag);
		}
	}

	void Destroy()
	{
		Destroy (gameObject);
	}
}
