using UnityEngine;

/// <summary>
/// A falling coin, pickup or cannon bullet: the paddle collects it, or it leaves below the paddle.
/// </summary>
public class Item : MonoBehaviour
{
	public Const.ItemType type;
	public float speed = 3;

	void Update()
	{
		transform.position += Vector3.down * speed * Time.deltaTime;
		Vector3 distance = transform.position - Player.instance.transform.position;
		if (Mathf.Abs(distance.x) < Player.instance.widthSize / 2 && Mathf.Abs(distance.y) < 0.3f)
		{
			Player.instance.CollectItem(type);
			Destroy(gameObject);
		}
		else if (distance.y < -1)
		{
			Destroy(gameObject);
		}
	}
}
