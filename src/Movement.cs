using UnityEngine;

public class Movement : MonoBehaviour {
	public Transform destination;

	public Vector3 velocity = Vector3.zero;
	public float smoothTime = 3f ;

	// Use this for initialization
	void Start () {
		// Follows the iTweenPath named "complex_1" once over 10 seconds, facing along the path.
		Vector3[] path = iTweenPath.GetPath ("complex_1");
		iTween.MoveTo(this.gameObject, iTween.Hash("path",path,"orienttopath", true,"time",10f));
	}
	
	// Update is called once per frame
	void Update () {
	}
}
