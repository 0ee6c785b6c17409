using UnityEngine;

/// <summary>
/// The quest list: each quest's statements, targets and how many of each it asks for.
/// </summary>
public class Quests : MonoBehaviour {

	[System.Serializable]
	public class Quest {
		public string statement;
		public string finishstatment;
		public bool complete;
		public string[] targets;
		public int[] amounts;
	}

	public Quest[] allQuests;
	int current;

	// Selects the quest; false when there is no quest with that id.
	public bool setQuest(int id){
		if (id < 0 || id >= allQuests.Length) {
			return false;
		}
		current = id;
		return true;
	}

	public string[] getQuestTarget(){
		return allQuests [current].targets;
	}

	// A fresh copy, since QuestManager counts it down and a quest may be started again.
	public int[] getQuestTargetAmount(){
		return (int[])allQuests [current].amounts.Clone ();
	}

	public string getStatement(){
		return allQuests [current].statement;
	}
}
