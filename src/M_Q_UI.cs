using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the quest panel UI references read by m_QuestTrigger.
/// </summary>
public class M_Q_UI : MonoBehaviour {


		
	[System.Serializable]
	public class QuestUI{
		public Image QuestPanel;
		public Text QuestText;
		/// <summary>
		/// Index 0 is shown for quest 2 and index 1 for quest 3.
		/// </summary>
		public Image[] questImages;


		public Button AcceptButton;
		public Button RejectButton;

		public Image QuestComplete;
		public Text CompleteText;
	}

	public QuestUI questUI;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
