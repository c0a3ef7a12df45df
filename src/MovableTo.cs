/*
 * Moves the object along waypoints given in canvas units, which Start converts in place to screen
 * positions. Each leg has its own speed and an optional pause at its end. Update steps toward
 * Positions[_index], calls OnMove every moving frame, and on arrival within 0.05 picks the next
 * point. It either loops back to 0 or bounces at the ends when HasReverse is set.
 */
using System;
using UnityEngine;

public class MovableTo : MonoBehaviour {
	public float MinSpeed = 10, MaxSpeed = 20, Speed;
	public float Delay, MinDelay, MaxDelay;
	public float[] Speeds, Delays;
	public Vector2[] Positions;
    public bool HasReverse;
    public bool IsReversing { get; private set; }
    public System.Action OnMove;

	private Transform t;
	/// <summary>
	/// Starts at 1, so the first leg heads to the second waypoint; Positions needs at least two
	/// entries.
	/// </summary>
	private int _index = 1;
	private bool _isDelay = false;
	// Use this for initialization
	void Start () {
		t = transform;
		// Without per-point Speeds every leg shares one Speed, picked between MinSpeed and
		// MaxSpeed when left at 0. Both branches convert Positions in place, so running Start
		// twice would convert them again.
		if (Speeds == null)
        {
            if (Speed == 0)
                Speed = UnityEngine.Random.Range(MinSpeed, MaxSpeed);
            Speeds = new float[Positions.Length];
            for (int i = 0; i < Positions.Length; i++)
            {
                Positions[i] = GameCanvas.ToScreenPosition( Positions[i]);
                Speeds[i] = Speed;
            }
        }
		else for (int i = 0; i < Positions.Length; i++)
				Positions[i] = GameCanvas.ToScreenPosition(Positions[i]);

		// Pauses exist only when Delays is given or a delay field is non-zero; otherwise Delays
		// stays null and the object never stops.
		if (Delays == null)
		{
			if (Delay != 0 || MinDelay != 0 || MaxDelay != 0)
			{
				if (Delay == 0)
					Delay = UnityEngine.Random.Range(MinDelay, MaxDelay);
				Delays = new float[Positions.Length];
				for (int i = 0; i < Positions.Length; i++)
					Delays[i] = Delay;
			}
		}

		_isDelay = true;
		Invoke("CancelDelay", 0.27f);
    }
	
	// Update is called once per frame
	void Update () {
		if (!_isDelay)
		{
			t.position = Vector3.MoveTowards(t.position, Positions[_index], Speeds[_index] * Time.deltaTime);
            if (OnMove != null)
                OnMove();
            if (Vector3.Distance (t.position, Positions[_index]) < 0.05f)
			{
				// The pause starts before _index moves on, so it uses the delay of the point just
				// reached.
				if (Delays != null)
				{
					_isDelay = true;
					Invoke("CancelDelay", Delays[_index]);
				}

                if (HasReverse)
                {
                    if (IsReversing)
                    {
                        // Ping-pong turns at either end and retraces the points: at 0 it heads to
                        // point 1, at the last it heads to the one before it.
                        if (_index <= 0)
                        {
                            _index = 1;
                            IsReversing = false;
                        }
                        else
                            _index--;
                    }
                    else
                    if (_index >= Positions.Length - 1)
                    {
                        // With four points the targets run 1, 2, 3, then 2, 1, 0, then 1 again.
                        _index = Positions.Length - 2;
                        IsReversing = true;
                    }
                    else
                        _index++;
                }
                else
                {
                    // Without reverse the path loops: after the last point it heads back to point
                    // 0.
                    if (_index >= Positions.Length - 1)
                        _index = 0;
                    else
                        _index++;
                }
			}
		}
	}
	void CancelDelay(){
		_isDelay = false;
	}
}
