/*
 * Spins four assigned objects every frame about their own downward axis, at a rate set by Speed
 * and scaled by frame time.
 */
using UnityEngine;

public class Car_tire_Rotate1 : MonoBehaviour {
	
	// Update is called once per frame
	public GameObject ItemOne;
	public GameObject ItemTwo;
	public GameObject ItemThree;
	public GameObject ItemFour;
	/// <summary>
	/// Degrees per second, since Rotate takes Euler angles; the default of 1 turns each object one
	/// degree each second.
	/// </summary>
	public int Speed=1;
	void Update () {
		ItemOne.transform.Rotate(Vector3.down * Time.deltaTime*Speed);
		ItemTwo.transform.Rotate(Vector3.down * Time.deltaTime*Speed);
		ItemThree.transform.Rotate(Vector3.down * Time.deltaTime*Speed);
		ItemFour.transform.Rotate(Vector3.down * Time.deltaTime*Speed);
		
	}
}
