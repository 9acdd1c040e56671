using System.Collections;
using UnityEngine;

public abstract class Boss : Monster
{
	public abstract void DoAttack();

	public override void Start()
	{
		base.Start();
		StartCoroutine(IEAttack());
	}

	IEnumerator IEAttack()
	{
		while (true)
		{
			yield return new WaitForSeconds(Random.Range(4f, 7f));
			if (GameState.currentState == GameState.State.PLAYING)
				DoAttack();
		}
	}

	// A boss is not in TileRegion's monsters, so it leaves through RemoveBoss.
	public override void LostLife()
	{
		base.LostLife();
		if (currentLives <= 0)
			TileRegion.instance.RemoveBoss(this);
	}
}
