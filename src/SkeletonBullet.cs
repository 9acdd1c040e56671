/*
 * Falls 10 units at iTween speed 5 and then destroys itself. Each frame, if it is within 1 unit of
 * the player (ignoring its own z), it stuns the player as a cannon bullet hit and is destroyed.
 */
using UnityEngine;

public class SkeletonBullet : MonoBehaviour {
	// Use this for initialization
	void Start () {
		iTween.MoveBy(gameObject, iTween.Hash("amount", Vector3.down * 10, "easetype", iTween.EaseType.linear, "speed", 5, "oncomplete", "CompleteMoving"));
	}

	void CompleteMoving()
	{
		Destroy(gameObject);
	}

	void Update()
	{
		CheckCollis();
	}

	private void CheckCollis()
	{
		Vector3 currPos = new Vector3(transform.position.x, transform.position.y);
		if (Vector3.Distance(currPos, Player.instance.transform.position) < 1) {
			Player.instance.CollectItem(Const.ItemType.CannonBullet);
			Destroy(gameObject);
		}
	}
}
