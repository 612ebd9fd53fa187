/*
 * Moves the object along a direction fixed in Start, plus an optional gravity drift each frame.
 */
using UnityEngine;

public class CFX_Demo_RandomDirectionTranslate : MonoBehaviour {
	public float speed = 30f;
	public Vector3 baseDir = Vector3.zero;
	public Vector3 axis = Vector3.forward;
	public bool gravity = false;

	private Vector3 dir;

	private void Start()
	{
		// Components drawn from 0 to 360 normalize to non-negative values; with the default axis
		// (0,0,1), Scale keeps only z before baseDir is added.
		dir =
		new Vector3(
			Random.Range(0f, 360f),
			Random.Range(0f, 360f),
			Random.Range(0f, 360f)
		).normalized;
		dir.Scale(axis);
		dir += baseDir;
	}
	
	private void Update () {
		transform.Translate(dir * speed*Time.deltaTime);
		if(gravity)
		transform.Translate(Physics.gravity*Time.deltaTime);
	}
}
