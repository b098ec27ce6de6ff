/*
 * Each LateUpdate, in the editor too, puts this object at the target's position plus offset.
 */
using UnityEngine;

[ExecuteInEditMode]
public class Follow : MonoBehaviour {

	public Transform target;

	public Vector3 offset;

	void LateUpdate () {

		if(target)
			transform.position = target.position + offset;

	}

}
