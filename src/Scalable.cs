/*
 * Pulses an object's x and y scale between MinScale and MaxScale every frame, reverses direction
 * at each limit and reports the new direction through OnEndScale.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class Scalable : MonoBehaviour
{
    public float Speed;
    public float MaxScale = 1.2f;
    public float MinScale = 0.8f;
    public float MaxSpeed = 0.4f;
    public float MinSpeed = 0.1f;
    public bool increaseScale = true;
    public Action<bool> OnEndScale;

    // Update is called once per frame
    void Update()
    {
        float k;
        if (increaseScale)
        {
            // When Speed is zero, a new random rate between MinSpeed and MaxSpeed is drawn every
            // frame, so the pulse jitters.
            if (this.Speed == 0)
                k = Time.deltaTime * UnityEngine.Random.Range(MinSpeed, MaxSpeed);
            else
                k = Time.deltaTime * this.Speed;
        }
        else
        {
            if (Speed == 0)
                k = -Time.deltaTime * UnityEngine.Random.Range(MinSpeed, MaxSpeed);
            else
                k = -Time.deltaTime * this.Speed;
        }
        // Only x and y change, because the z component of the added vector is 0.
        this.transform.localScale += new Vector3(k, k);
        // Only x is tested. An overshoot is clamped back to the limit before the direction flips,
        // so the next frame starts exactly at MinScale or MaxScale.
        if (transform.localScale.x < MinScale && !increaseScale)
        {
            transform.localScale = new Vector3(MinScale, MinScale);
            increaseScale = true;
            if (OnEndScale != null)
                OnEndScale.Invoke(this.increaseScale);
        }
        else if (transform.localScale.x > MaxScale && increaseScale)
        {
            transform.localScale = new Vector3(MaxScale, MaxScale);
            increaseScale = false;
            if (OnEndScale != null)
                OnEndScale.Invoke(this.increaseScale);
        }
    }
}
