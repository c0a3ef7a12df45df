/*
 * Drives the player's puck. A press starts a timed swipe, and on release, or after TimeForFlow
 * seconds, the swipe vector becomes an impulse on the Rigidbody2D. Once launched, the puck
 * restarts the level when it slows down, runs out of allowed collisions or hits a deadly object.
 * When it reaches the finish, it glides in and advances to the next level. A locked puck skips the
 * swipe and is fired along its own rotation when pressed. The latest started instance is exposed
 * through Instance, and a child Text shows how many collisions remain.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Шайба
/// </summary>
public class Shim : BaseGameObject
{
    public const float TimeForFlow = 0.7f;
    public bool _hasStartedTouch = false;
    public bool _isLock = false;
    public bool _isFinishing = false;
    public Vector2 _endMousePosition;
    public Vector2 _startMousePosition;
    public float _flowedTime;
    public float _flowSpeed;
    public float _degree;
    /// <summary>
    /// _collisions is the allowed number of hits and _collised is the number of hits so far. The
    /// child text shows their difference.
    /// </summary>
    public int _collisions;
    public int _collised;
    public static Shim _this;

    public Rigidbody2D _rb;
    public Text _text;

    public Rigidbody2D Rb
    {
        get { return _rb; }
    }
    
    Text Text
    {
        get { return _text == null ? (_text = ThisObject.GetComponentInChildren<Text>()) : _text; }
        set { _text = value; }
    }

    public int Collisions
    {
        get { return _collisions; }
        set
        {
            _collisions = value;
            Text.text = (_collisions - _collised).ToString();
        }
    }

    public int Collised
    {
        get { return _collised; }
        set
        {
            _collised = value;
            Text.text = (_collisions - _collised).ToString();
        }
    }

    public bool IsLock
    {
        get { return _isLock; }
    }

    public Action<Collision2D> OnCollision { get; set; }

    public override bool IsBox
    {
        get
        {
            return false;
        }
    }

    public int StarsCount { get; private set; }
    public bool HasStartedForce { get; private set; }

    public static Shim Instance
    {
        get { return _this; }
    }

    public void Start()
    {
        ThisObject = this.gameObject;
        _this = this;
        _rb = ThisObject.GetComponent<Rigidbody2D>();
        // The body stays kinematic until launch, so physics cannot move the puck before the player
        // flings it.
        _rb.isKinematic = true;
        _text = ThisObject.GetComponentInChildren<Text>();
    }

    public void Update()
    {
        if (_hasStartedTouch)
        {
            if (!_isLock)
            {
                // While the finger is held, the end point follows the touch every frame. Holding
                // longer than TimeForFlow launches the puck automatically.
                _endMousePosition = GameUtils.TouchPosition;
                _flowedTime += Time.deltaTime;
                if (_flowedTime > TimeForFlow)
                {
                    EndTouchFlow();
                }
            }
        }
        else
        {
            if (HasStartedForce)
            {
                GameProcess.Instance.TrailPrefab.transform.position = GameProcess.cam.ScreenPointToRay(_rb.position).GetPoint(0.1f);
                if (!_isLock && !_isFinishing)
                {
                    // After launch, a speed at or below 2.1 counts as stopped and restarts the
                    // level.
                    double speed = Math.Sqrt(_rb.velocity.x * _rb.velocity.x + _rb.velocity.y * _rb.velocity.y);
                    if (speed <= 2.1f)
                    {
                        ReloadGame();
                    }
                }
            }

            if (_isFinishing)
            {
                // The puck moves toward the finish at 100 units per second. Once it is within
                // 0.03, the flag is cleared so the next level is requested only once.
                _rb.position = Vector3.MoveTowards(_rb.position, Finish.Instance.transform.position, Time.deltaTime * 100);
                if (Vector3.Distance(_rb.position, Finish.Instance.transform.position) < 0.03f)
                {
                    _isFinishing = false;
                    GameProcess.Instance.NextLevel();
                }
            }
        }
    }

    public void SetLock(float degree)
    {
        RectTransform child = SetChildImage(ObjectsSprites.Instance.LockShim.gameObject, 0.7f, 0.77f);
        child.rotation = Quaternion.Euler(new Vector3(0, 0, -45));
        child.gameObject.name = "LockShim"; 
        // The body turns by degree minus 45 and the text turns back by the same amount, so the
        // count stays upright. _degree keeps the angle offset by 90.
        ThisObject.transform.rotation = Quaternion.Euler(new Vector3(0, 0, degree - 45));
        ThisObject.transform.FindChild("Text").localRotation = Quaternion.Euler(new Vector3(0, 0, -degree + 45));
        _isLock = true; 
        _degree = degree - 90;
    }

    public void SetLockFalse()
    {
        DestroyLockShim();
        _isLock = false;
    }

    private void DestroyLockShim()
    {
        Transform lockShim = ThisObject.transform.FindChild("LockShim");
        if (lockShim != null)
            Destroy(lockShim.gameObject);
    }

    private void EndTouchFlow()
    {
        if (_hasStartedTouch)
        {
            EndTouchFlowCore();
            // Shorter swipes hit harder: flowSpeed is 2 divided by the held time, with the time
            // floored at 0.1 and the speed capped at 13. For example, 0.5 s gives 4, 0.1 s would
            // give 20 and is capped to 13, and the automatic end just past 0.7 s gives about 2.86.
            if (_flowedTime < 0.1f) _flowedTime = 0.1f;
            _flowSpeed = 2f / _flowedTime;
            if (_flowSpeed > 13) _flowSpeed = 13;
            _rb.isKinematic = false;
            _rb.AddForce((_endMousePosition - _startMousePosition) * _flowSpeed, ForceMode2D.Impulse);
        }

    }

    private void EndTouchFlowCore()
    {
        if (_hasStartedTouch)
        {
            // Releases pointer state on every collision object and sets the collider radius to
            // half the rect width. HasStartedForce then blocks any further press.
            for (int i = 0; i < GameProcess.Instance.CollisionObjects.Length; i++)
            {
                GameProcess.Instance.CollisionObjects[i].GetComponent<CollisionObject>().OnPointerClick(false);
            }
            ThisObject.GetComponent<CircleCollider2D>().radius = ThisObject.GetComponent<RectTransform>().rect.width / 2;
            HasStartedForce = true;
            _hasStartedTouch = false;
        }
    }

    public void OnPointerClick(bool down)
    {
        if (down)
        {
            if (!HasStartedForce)
            {
                _hasStartedTouch = true;
                if (!_isLock)
                {
                    _flowedTime = 0;
                    _startMousePosition = GameUtils.TouchPosition;
                }
                else
                {
                    // A locked puck ignores the swipe. It is pushed by a large fixed force in its
                    // local axes, which follow the rotation set by SetLock.
                    _rb.isKinematic = false;
                    _rb.AddRelativeForce(new Vector2(100000, 100000));
                    EndTouchFlowCore();
                    DestroyLockShim();
                }
            }
        }
        else
        {
            EndTouchFlow();
        }
    }

    void OnCollisionEnter2D(Collision2D col)
    {
        if (OnCollision != null)
            OnCollision.Invoke(col);
        // The pre-increment counts this hit first. For example, with 3 allowed hits, the fourth
        // collision restarts the level.
        if (++Collised > Collisions)
            ReloadGame();
        else if (col.gameObject.tag == "CollisionObject")
        {
            CollisionObject CollisionObject = col.gameObject.GetComponent<CollisionObject>();
            bool playSound = false;
            // A deadly object restarts the level and may also be destroyed below. The flag stops
            // the plain collision sound from playing on top of that.
            if (CollisionObject.IsDiable)
            {
                ReloadGame();
                playSound = true;
            }
            if (CollisionObject.IsDestroyable)
            {
                Destroy(CollisionObject.gameObject);
                GameUtils.PlayDestroy();
                Instantiate(GameProcess.Instance.ParticlesGroupPrefab).GetComponent<MyParticles>().StartPosition = col.transform.position;
                playSound = true;
            }
            if (!playSound)
                GameUtils.PlayCollision();
        }
        else if (col.gameObject.tag == "Border")
        {
            GameUtils.PlayCollision();
        }
    }

    void ReloadGame()
    {
        Instantiate(GameProcess.Instance.ParticlesGroupPrefab).GetComponent<MyParticles>().StartPosition = ThisObject.transform.position;
        GameUtils.PlayDestroy();
        GameProcess.Instance.ReloadLevel();
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Star")
        {
            StarsCount++;
            GameUtils.PlayPick();
            Destroy(col.gameObject);
        }
        else if (col.tag == "Finish")
        {
            // Reaching the finish switches the body to kinematic, so Update can move the puck in
            // by hand.
            _rb.isKinematic = true;
            _isFinishing = true;
        }
    }
}
