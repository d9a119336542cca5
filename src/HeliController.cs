using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Flies an aircraft forward by its throttle. islanded_Success turns true once it touches the
/// landing place, and fuel_end_force, broadcast when the fuel runs out, stops it.
/// </summary>
public class HeliController : MonoBehaviour {
	public static bool islanded_Success;
	public Slider throttle_Slider;
	public float speed = 20;
	bool isFuelEnd;

	void Start () {
		islanded_Success = false;
	}

	void Update () {
		if (!isFuelEnd) {
			transform.position += Vector3.forward * throttle_Slider.value * speed * Time.deltaTime;
		}
	}

	void OnCollisionEnter(Collision collision){
		if (collision.gameObject.tag == "Landing") {
			islanded_Success = true;
		}
	}

	void fuel_end_force(){
		isFuelEnd = true;
	}
}
