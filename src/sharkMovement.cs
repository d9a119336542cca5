using UnityEngine;

public class sharkMovement : MonoBehaviour {
	public Transform target;
	public float speed = 5;

	void Update () {
		transform.position = Vector3.MoveTowards (transform.position, target.position, speed * Time.deltaTime);
	}
}
