/*
 * A circular gravity field. Start sizes the object from Diameter, computes its radius in screen
 * units and adds a Scalable pulse to the first child. While a Shim-tagged collider stays in the
 * trigger, the field pushes the Shim's rigidbody outward when IsOuterGravity is set, or pulls it
 * toward the centre otherwise.
 */
using UnityEngine;

public class PointGravity : BaseGameObject {
    public float Diameter { get; set; }
    public float Force = 100;
    public float AnimationSpeed;
    public bool IsOuterGravity = true;
    private float _radius;

    private GameObject child;
	void Start () {
        SetScaleCircle(Diameter);
        _radius = GameCanvas.ToScreenSizeX(Diameter)/2;
        child = transform.GetChild(0).gameObject;
        var scalable = child.AddComponent<Scalable>();
        // Pulse speed is Force/100 unless AnimationSpeed is set; Force 100 gives a speed of 1.
        if (AnimationSpeed == 0)
            scalable.Speed = Force / 100;
        else
            scalable.Speed = AnimationSpeed / 100;
        scalable.MinScale = 0;
        scalable.MaxScale = 1;
        // For outer fields, an end with incr false sets the child's scale to zero; for inner
        // fields, an end with incr true sets it to one.
        scalable.OnEndScale = incr => {
            if (IsOuterGravity && !incr)
                child.transform.localScale = new Vector3();
            else if(!IsOuterGravity && incr)
                child.transform.localScale = new Vector3(1, 1, 1);
        };
    }
	
	void Update () {
	
	}
    void OnTriggerStay2D(Collider2D col)
    {
        if (col.tag == "Shim")
        {
            if (IsOuterGravity)
            {
                // Distance over radius is floored at 0.05, so the divisor never drops below it and
                // the multiplier tops out at Force·20. At half the radius the offset vector is
                // scaled by Force/0.5.
                float relativeDistance = Vector3.Distance(col.transform.position, transform.position) / _radius;
                if(relativeDistance < 0.05f)
                    relativeDistance = 0.05f;
                Shim.Instance.Rb.AddForce((col.transform.position - transform.position)
                                                    * Force / relativeDistance);
            }
            else
            {
                float relativeDistance = Vector3.Distance(col.transform.position, transform.position) / _radius;
                if (relativeDistance < 0.05f)
                    relativeDistance = 0.05f;
                Shim.Instance.Rb.AddForce((transform.position - col.transform.position)
                                                    * Force / relativeDistance);
            }
        }
    }
}
