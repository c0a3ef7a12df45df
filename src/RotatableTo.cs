/*
 * Rotates the object in steps by the angles in Angles, each at its own speed with an optional
 * pause after it, cycling back to the first step after the last. HasReverse doubles the sequence
 * in Start with the negated angles in reverse order, so the object returns to where it began. If
 * Around is set, the object is reparented under a new holder at that point and the holder rotates
 * instead. With IsTorque, a Shim hitting the object gets an impulse and the rotation pauses.
 */
using System;
using UnityEngine;

public class RotatableTo : MonoBehaviour
{
	public float MinSpeed = 10, MaxSpeed = 20, Speed;
	public float Delay, MinDelay, MaxDelay;
	public float[] Speeds, Delays;
	public float[] Angles;
	public Vector3? Around;
	public bool HasReverse, IsTorque;
	private Transform t;
	private int _index = 0;
	private bool _isDelay = false;
	private float _sumRotation = 0;

	void Start()
	{
		t = transform;
		if (HasReverse)
		{
			// Angles {30, 60} become {30, 60, -60, -30}. Delays are mirrored the same way but not
			// negated, and only when there is one per original angle.
			float[] tempAngles = new float[Angles.Length];
			Angles.CopyTo(tempAngles, 0);
			Angles = new float[Angles.Length * 2];
			for (int i = 0; i < tempAngles.Length; i++)
			{
				Angles[i] = tempAngles[i];
			}
			int j = 0;
			for (int i = tempAngles.Length; i < Angles.Length; i++)
			{
				Angles[i] = -tempAngles[tempAngles.Length - j - 1];
				j++;
			}

			if (Delays != null && Delays.Length == tempAngles.Length)
			{
				float[] tempDelays = new float[Delays.Length];
				Delays.CopyTo(tempDelays, 0);
				Delays = new float[Delays.Length * 2];
				for (int i = 0; i < tempDelays.Length; i++)
				{
					Delays[i] = tempDelays[i];
				}
				j = 0;
				for (int i = tempDelays.Length; i < Delays.Length; i++)
				{
					Delays[i] = tempDelays[tempDelays.Length - j - 1];
					j++;
				}
			}
		}

		if (Speeds == null)
		{
			if (Speed == 0)
				Speed = UnityEngine.Random.Range(MinSpeed, MaxSpeed);
			Speeds = new float[Angles.Length];
			for (int i = 0; i < Angles.Length; i++)
			{
				Speeds[i] = Speed;
			}
		}

		if (Delays == null)
		{
			if (Delay != 0 || MinDelay != 0 || MaxDelay != 0)
			{
				if (Delay == 0)
					Delay = UnityEngine.Random.Range(MinDelay, MaxDelay);
				Delays = new float[Angles.Length];
				for (int i = 0; i < Angles.Length; i++)
					Delays[i] = Delay;
			}
		}

		// From here t is the holder placed at Around, so Update rotates the holder and the object
		// orbits that point.
		if (Around != null)
		{
			var parent = GameUtils.CreateObject(new GameObject(), GameProcess.Instance.Canvas, -1).transform;
			parent.position = Around.Value;
			t.parent = parent;
            t = parent;
        }

        _isDelay = true;
		// The first step waits 0.3 s plus its own delay.
		Invoke("CancelDelay", 0.3f + (Delays != null ? Delays[_index] : 0));
    }

	// Update is called once per frame
	void Update()
	{
		if (!_isDelay)
		{
			// Speed scales the angle, so each step takes about 1/Speed seconds whatever its size:
			// 90 at speed 2 turns 180°/s and ends in 0.5 s.
			float angle = Angles[_index] * Time.deltaTime * Speeds[_index];
            _sumRotation += Mathf.Abs(angle);
            t.Rotate(0, 0, angle);
			// Overshoot is turned back: a target of 90 with _sumRotation 93 gives a correction of
			// -3, and a target of -90 gives +3.
			if (_sumRotation >= Mathf.Abs(Angles[_index]))
			{
				float correction;
				if (Angles[_index] > 0)
					correction = -(Mathf.Abs(_sumRotation - Mathf.Abs(Angles[_index])));
				else
					correction = _sumRotation - Mathf.Abs(Angles[_index]);
				t.rotation = Quaternion.Euler(0, 0, t.rotation.eulerAngles.z + correction);
				if (Delays != null)
				{
					_isDelay = true;
					Invoke("CancelDelay", Delays[_index]);
				}
				_sumRotation = 0;

            if (_index >= Angles.Length - 1)
                _index = 0;
            else
                _index++;
        }
		}
	}
	void OnCollisionEnter2D(Collision2D col)
	{
		if (IsTorque && col.gameObject.tag == "Shim")
		{
			// The push points along the x axis rotated by -Angles[_index] + _sumRotation, with
			// strength Speeds[_index]·100.
			col.gameObject.GetComponent<Rigidbody2D>().AddForce(
				(Quaternion.Euler(0, 0, -Angles[_index]+_sumRotation) * Vector2.right) * Speeds[_index] * 100, ForceMode2D.Impulse
			);
			
			// Pauses the rotation after a torque hit for the current step's delay, unless a pause
			// already runs and will release it.
			if (!_isDelay)
				Invoke("CancelDelay", Delays != null ? Delays[_index] : 0);
			_isDelay = true;
		}
	}
	void CancelDelay()
	{
		_isDelay = false;
	}
}
