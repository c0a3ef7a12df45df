/*
 * Spins the object at Speed degrees per second, drawn from Min–Max when 0. It turns about its own
 * axis or around Around, which Start converts to a screen position.
 */
using UnityEngine;

public class Rotatable : MonoBehaviour {

	public float MinSpeed = 10, MaxSpeed = 20, Speed;
	public bool ThisAxis;
	public Vector3 Around;
	Transform t;
	// Use this for initialization
	void Start () {
		t = transform;
		Around = GameCanvas.ToScreenPosition(Around);
		if (Speed == 0)
			Speed = UnityEngine.Random.Range (MinSpeed, MaxSpeed);
	}
	
	// Update is called once per frame
	void Update () {
		if (ThisAxis)
			t.Rotate (0, 0, Time.deltaTime * Speed);
		else
			t.RotateAround (Around, Vector3.forward, Time.deltaTime * Speed);
	}
}
