/*
 * Makes a level piece that the player can drag along x, y or both, or rotate, while the pointer is
 * held on it. OnPointerClick starts and ends a drag, and Update then moves or rotates the object
 * each frame from GameUtils.TouchPosition. The property setters swap the sprite, or the child icon
 * that marks the mode. Setting movement clears rotation, and setting rotation clears movement,
 * which also removes the icon child.
 */
using UnityEngine;
using UnityEngine.UI;

public class CollisionObject : BaseGameObject {
    public bool _hasStartedTouch;
    public bool _isMovableX, _isMovableY, _isRotatable, _isDestroyable;
    public bool _isDiable;
    public bool _isForwardRotate;
    public Vector2 _lastMousePosition;
    private bool _isBox = true;

    public bool IsRotatable {
        get {
            return _isRotatable;
        }
        set {
            // Enabling rotation first clears movement and destroys its icon child, then adds the
            // rotation icon.
            if (value) {
                MovableFalse();
                SetChildImage(ObjectsSprites.Instance.Rotatable.gameObject, 2, 0);
            } else if (ThisObject.transform.childCount == 1) {
                Destroy(ThisObject.transform.GetChild(0).gameObject);
            }
            _isRotatable = value;
        }
    }

    public bool IsDestroyable {
        get {
            return _isDestroyable;
        }
        set {
            // Destroyable and Diable share one Image, so setting either to false restores
            // SingleSprite even if the other flag is still true.
            if (value)
                ThisObject.GetComponent<Image>().sprite = ObjectsSprites.Instance.DestroyableSprite;
            else
                ThisObject.GetComponent<Image>().sprite = ObjectsSprites.Instance.SingleSprite;
            _isDestroyable = value;
        }
    }

    public bool IsDiable {
        get {
            return _isDiable;
        }
        set {
            if (value)
                ThisObject.GetComponent<Image>().sprite = ObjectsSprites.Instance.DiableSprite;
            else
                ThisObject.GetComponent<Image>().sprite = ObjectsSprites.Instance.SingleSprite;
            _isDiable = value;
        }
    }

    public override bool IsBox {
        get {
            return _isBox;
        }
        set {
            _isBox = value;
        }
    }

    // Use this for initialization    
    public void Start() {
        ThisObject = gameObject;
    }

    // Update is called once per frame
    public void Update() {
        Vector2 newPos = new Vector2();
        if (_hasStartedTouch) {
            if (_isMovableX) {
                newPos.x = GameUtils.TouchPosition.x;

                // X is clamped to the horizontal band of the GameCanvas area; with OffsetWidth 100
                // and ScreenWidthWithOffset 600, a touch at 50 places the object at 100.
                if (newPos.x < GameCanvas.OffsetWidth)
                    newPos.x = GameCanvas.OffsetWidth;
                else if (newPos.x > GameCanvas.ScreenWidthWithOffset)
                    newPos.x = GameCanvas.ScreenWidthWithOffset;
            } else {
                newPos.x = ThisObject.transform.position.x;
            }

            if (_isMovableY) {
                newPos.y = GameUtils.TouchPosition.y;

                // Y is clamped between 0 and the canvas height, the same vertical span
                // GameCanvas.ToScreenPosition maps to.
                if (newPos.y < 0)
                    newPos.y = 0;
                else if (newPos.y > GameCanvas.ScreenHeight)
                    newPos.y = GameCanvas.ScreenHeight;
            } else {
                newPos.y = ThisObject.transform.position.y;
            }
            ThisObject.transform.position = newPos;

            // Rotation follows vertical pointer motion since the last frame: a touch that moved up
            // 10 pixels rotates by +10 degrees about z if the press began right of the object, and
            // by -10 if it began left.
            if (IsRotatable) {
                if (_isForwardRotate)
                    ThisObject.transform.Rotate(0, 0, GameUtils.TouchPosition.y - _lastMousePosition.y);
                else
                    ThisObject.transform.Rotate(0, 0, _lastMousePosition.y - GameUtils.TouchPosition.y);
                // Storing the touch every frame makes the next rotation use only the new delta.
                _lastMousePosition = GameUtils.TouchPosition;
            }
        }
    }

    /// <summary>
    /// Passing both false turns movement off; any true value also turns rotation off and adds the
    /// movement icon.
    /// </summary>
    public void SetMovable(bool x = true, bool y = true) {
        if (x || y) {
            _isMovableX = x;
            _isMovableY = y;
            IsRotatable = false;
            SetChildImage(ObjectsSprites.Instance.Movable.gameObject, 1.2f, 0);
        } else {
            MovableFalse();
        }
    }

    public void MovableFalse() {
        _isMovableX = _isMovableY = false;
        if (ThisObject.transform.childCount == 1)
            Destroy(ThisObject.transform.GetChild(0).gameObject);
    }

    /// <summary>
    /// A press starts a drag only when the object has a mode and Shim.Instance.HasStartedForce is
    /// false; a release always ends it.
    /// </summary>
    public void OnPointerClick(bool down) {
        if (down) {
            if (!Shim.Instance.HasStartedForce) {
                if (_isMovableX || _isMovableY || _isRotatable) {
                    // Seeding the last position here keeps the first Update from rotating by the
                    // distance to an older touch.
                    _lastMousePosition = GameUtils.TouchPosition;
                    _hasStartedTouch = true;
                    // The side of the object where the press lands fixes the rotation direction
                    // for the whole drag.
                    if (_isRotatable)
                        _isForwardRotate = GameUtils.TouchPosition.x > ThisObject.transform.position.x;
                }
            }
        } else {
            _hasStartedTouch = false;
        }
    }
}
