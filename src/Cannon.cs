/*
 * A tile that, once StartShooting is called, drops a cannon bullet item from its centre every two
 * to four seconds until StopShooting. StartShooting first stops any running coroutine, so one
 * cannon never fires two streams at once.
 */
using System.Collections;
using UnityEngine;

public class Cannon : Brick
{
	private Coroutine shooting;

	public void StartShooting()
	{
		StopShooting();
		shooting = StartCoroutine(IEShooting());
	}

	public void StopShooting()
	{
		if (shooting != null)
		{
			StopCoroutine(shooting);
			shooting = null;
		}
	}

	IEnumerator IEShooting()
	{
		while (true)
		{
			yield return new WaitForSeconds(Random.Range(2f, 4f));
			Item bullet = Instantiate(MonoUtil.instance.bulletPrefab);
			bullet.transform.SetParent(TileRegion.instance.ballRegion);
			bullet.transform.localScale = Vector3.one;
			bullet.transform.position = GetCenterPosition();
		}
	}
}
