/*
 * Boss attack that spawns a skill effect one step further below the boss every 0.1 seconds, ending
 * early once an effect lands within 1.2 units of the player, who then collects a cannon bullet
 * item.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Minotaur : Boss
{
	public override void DoAttack()
	{
		StartCoroutine(IEDoAttack());
	}

	IEnumerator IEDoAttack()
	{
		int rowIndex = 1;
		int row = (int)position.y;
		Vector3 pos = transform.position;
		// rowIndex rises before each spawn, so a boss on row 0 spawns steps 2 through 20, which is
		// 19 effects.
		while (row + rowIndex < 20)
		{
			rowIndex++;
			if (SpawnAEffect(pos, rowIndex))
				break;
			yield return new WaitForSeconds(0.1f);
		}
	}

	public bool SpawnAEffect(Vector3 pos, int deltaY)
	{
		GameObject eff = GameObject.Instantiate(MonoUtil.instance.minotaurSkillEffect);
		eff.transform.localScale = Vector3.one;
		eff.transform.position = pos + new Vector3(0, -0.55f * deltaY, -1);
		if (Vector3.Distance(Player.instance.transform.position, eff.transform.position) < 1.2f)
		{
			Player.instance.CollectItem(Const.ItemType.CannonBullet);
			return true;
		}
		return false;
	}
}
