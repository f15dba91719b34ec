/*
 * Eases toward 2 above and 1 behind the target, keeping its own x.
 */
using UnityEngine;

public class CameraMove : MonoBehaviour {

	public Transform target;
	
	void Update () {	
		transform.position = Vector3.Lerp(transform.position,new Vector3(transform.position.x,target.position.y+2,target.position.z-1),Time.deltaTime*50);
	}
}
