/*
 * Makes a trigger zone that changes the motion of rigidbodies entering it. Without an Angle it
 * scales motion: a Force above 1 pushes along the body's velocity on entry, while any other Force
 * divides the body's drag on entry, and on exit a Force below 1 multiplies it back. With an Angle,
 * Update animates a chain of child arrows. Once the entering body stops getting closer to the
 * zone's centre, it receives an impulse along the angle whose size is its speed times Force.
 */
using UnityEngine;
using UnityEngine.UI;

public class Forcible : BaseGameObject {
    public float Delay = 3.4f;
    private float _force;
    private float? _angle;
    public bool IsRelativeForce = true;
    private float _minDist;
    private float _currentOpacity;
    private Image[] _arrows;
    private bool _isMoving, _isDelaying;
    private int _currentInd, _nextInd;
    private Rigidbody2D _rb;

    public float? Angle {
        get {
            return _angle;
        }
        set {
            // Every existing child is destroyed before a new arrow set is built, so setting Angle
            // again replaces the old arrows.
            for (int i = 0; i < transform.childCount; i++)
                Destroy(transform.GetChild(i).gameObject);
            if (value != null) {
                // Non-positive angles get 360 added, so -90 is stored as 270 and 0 as 360.
                if (value != null && value.Value > 0)
                    _angle = value;
                else
                    _angle = 360 + value;

                var im = SetChildImage(ObjectsSprites.Instance.DirectionalForce.gameObject, 1);
                GetComponent<Image>().enabled = false;
                // The arrow image is turned by the angle minus 90 degrees, so an angle of 90
                // leaves it unrotated.
                im.rotation = Quaternion.Euler(0, 0, _angle.Value - 90);
                int n = im.transform.childCount;
                _arrows = new Image[n];
                for (int i = 0; i < n; i++)
                    _arrows[i] = im.transform.GetChild(i).GetComponent<Image>();
                // The first arrow starts fully transparent so the fade-in in Update begins from
                // zero.
                _arrows[0].color = new Color32(255, 255, 255, 0);
                _currentInd = 0;
                _nextInd = _currentInd < n - 1 ? _currentInd + 1 : 0;
            }
        }
    }

    public float Force {
        get {
            return _force;
        }
        set {
            _force = value;
            // Without an Angle the sprite depends only on Force; a Force of exactly 1 keeps the
            // current sprite but still enables the Image.
            if (_angle == null) {
                if (_force > 1)
                    GetComponent<Image>().sprite = ObjectsSprites.Instance.MoreForce;
                else if (_force < 1)
                    GetComponent<Image>().sprite = ObjectsSprites.Instance.LessForce;
                GetComponent<Image>().enabled = true;
            }
        }
    }

    public override bool IsBox { get { return true; } }
    private void CancelDelay() {
        _isDelaying = false;
    }

    void Update() {
        if (_angle != null) {
            if (!_isDelaying) {
                // Opacity grows by 300 per second times Force; with Force 1 an arrow takes about
                // 0.85 seconds to go from 0 to 255.
                _currentOpacity += Time.deltaTime * _force * 300;
                if (_currentOpacity >= 255) {
                    _arrows[_currentInd].color = new Color32(255, 255, 255, 255);
                    _arrows[_nextInd].color = new Color32(255, 255, 255, 0);
                    _currentInd = _currentInd < _arrows.Length - 1 ? _currentInd + 1 : 0;
                    _nextInd = _nextInd < _arrows.Length - 1 ? _nextInd + 1 : 0;

                    _currentOpacity = 0;

                    // When _nextInd wraps to 0, all arrows show fully and the animation pauses for
                    // Delay seconds until CancelDelay runs.
                    if (_nextInd == 0) {
                        for (int i = 0; i < _arrows.Length; i++) {
                            _arrows[i].color = new Color32(255, 255, 255, 255);
                        }

                        _isDelaying = true;
                        Invoke("CancelDelay", Delay);
                    }
                } else {
                    _arrows[_currentInd].color = new Color32(255, 255, 255, (byte)_currentOpacity);
                    // The next arrow fades out as the current one fades in, except when the next
                    // index is 0.
                    if (_nextInd != 0)
                        _arrows[_nextInd].color = new Color32(255, 255, 255, (byte)(255 - _currentOpacity));
                }
            }

            if (_isMoving) {
                // The body is tracked until its distance to the zone centre grows again, which
                // marks the closest point on its path.
                var v = Vector2.Distance(_rb.transform.position, transform.position);
                if (v <= _minDist)
                    _minDist = v;
                else {
                    // Speed is measured before Sleep; for speed 4 and Force 1.5 at angle 90 the
                    // impulse is 6 along +y.
                    var r = Mathf.Sqrt(_rb.velocity.x * _rb.velocity.x + _rb.velocity.y * _rb.velocity.y);
                    _rb.Sleep();
                    _rb.AddForce(Quaternion.Euler(0, 0, _angle.Value) * Vector2.right * r * _force, ForceMode2D.Impulse);
                    _rb.WakeUp();
                    // Only one body is tracked at a time; clearing _rb ends tracking until the
                    // next trigger entry.
                    _isMoving = false;
                    _rb = null;
                }
            }
        }
    }

    public void OnTriggerEnter2D(Collider2D col) {
        Rigidbody2D rb;
        if (_angle == null) {
            // For Force 1 or less, drag is divided instead: drag 2 with Force 0.5 becomes 4, and
            // OnTriggerExit2D multiplies it back to 2.
            if (_force > 1) {
                rb = col.GetComponent<Rigidbody2D>();
                // Relative mode pushes with velocity times Force, so faster bodies get a bigger
                // push; otherwise the push has magnitude Force along the direction of travel.
                if (IsRelativeForce)
                    rb.AddForce(rb.velocity * _force);
                else
                    rb.AddForce(rb.velocity.normalized * _force);
            } else
                col.GetComponent<Rigidbody2D>().drag /= _force;
        } else {
            _isMoving = true;
            _rb = col.GetComponent<Rigidbody2D>();
            _minDist = Vector2.Distance(_rb.transform.position, transform.position);
        }
    }

    public void OnTriggerExit2D(Collider2D col) {
        // Both branches multiply drag by Force, undoing the division made on entry.
        if (_angle == null && _force < 1) {
            if (IsRelativeForce)
                col.GetComponent<Rigidbody2D>().drag *= _force;
            else
                col.GetComponent<Rigidbody2D>().drag *= _force;
        }
    }
}
