// Stand-ins for the character kit's scripts (player, friends and enemies): the fields the game's scripts set,
// and the animation calls, played on the model's Animator. No movement or AI is simulated.
using UnityEngine;

public class AttackTriggerC : MonoBehaviour
{
	public GameObject mainModel;
}

public class CharacterMotorC : MonoBehaviour
{
	[System.Serializable]
	public class CharacterMotorMovement
	{
		public float gravity = 20;
	}

	public CharacterMotorMovement movement = new CharacterMotorMovement();
}

public class AIfriendC : MonoBehaviour
{
	public bool allowFollowing;
}

public class AIsetC : MonoBehaviour
{
	public float approachDistance = 2, detectRange = 15, lostSight = 30;
}

public class StatusC : MonoBehaviour
{
	public int health = 100;
}

public class PlayerInputControllerC : MonoBehaviour { }

public class PlayerMecanimAnimationC : MonoBehaviour
{
	public GameObject mainModel;
	public string drinkState = "drink";

	public void PlayAnim(string anim) { mainModel.GetComponent<Animator>().Play(anim); }
	public void PlayDrinkAnim() { PlayAnim(drinkState); }
}
