/*
 * Boss variant whose attack waits half a second, then places the shared skeleton skill effect one
 * unit behind it on z.
 */
using UnityEngine;
using System.Collections;

public class Skeleton : Boss {

	public override void DoAttack() {
		StartCoroutine (SpawnAEffect ());
	}
	public IEnumerator SpawnAEffect() {
		yield return new WaitForSeconds (0.5f);
		GameObject obj = Instantiate (MonoUtil.instance.skeletonSkillEffect);
		obj.transform.localScale = Vector3.one;
		obj.transform.position = transform.position - Vector3.forward;
	}
}
