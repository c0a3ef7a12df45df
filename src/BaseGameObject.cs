using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Base for 2D Objects
/// </summary>
public class BaseGameObject : MonoBehaviour {
    /// <summary>
    /// Reference to own "GameObject"
    /// </summary>
    private GameObject _thisObject;

    /// <summary>
    /// Scales by localScale instead of resizing the RectTransform if true
    /// </summary>
    public bool IsCustomObject;

    /// <summary>
    /// Collider is BoxCollider2D if true, otherwise CircleCollider2D
    /// </summary>
    public virtual bool IsBox { get; set; }

    /// <summary>
    /// Reference to own "GameObject"
    /// </summary>
    public GameObject ThisObject {
        // Falls back to the component's own GameObject on first read, so callers never need to
        // assign it before use.
        get { return _thisObject == null ? (_thisObject = gameObject) : _thisObject; }
        set { _thisObject = value; }
    }

    /// <summary>
    /// Sets position to GameObject by given x and y
    /// </summary>
    /// <param name="x">X position in GameCanvas units</param>
    /// <param name="y">Y position in GameCanvas units</param>
    public void SetPosition(float x, float y) {
        ThisObject.GetComponent<RectTransform>().position = GameCanvas.ToScreenPosition(x, y);
    }

    /// <summary>
    /// Sets size to GameObject by given x and y
    /// </summary>
    /// <param name="x">Width in GameCanvas units</param>
    /// <param name="y">Height in GameCanvas units</param>
    /// <param name="resizeCollider">Resize change collider size (0 to no resize)</param>
    public void SetScale(float x, float y, float resizeCollider = 1) {
        SetScaleX(x, resizeCollider);
        SetScaleY(y, resizeCollider);
    }

    /// <summary>
    /// Uses the single diameter for both axes, so circles stay round regardless of screen aspect.
    /// </summary>
    public void SetScaleCircle(float x, float resizeCollider = 1) {
        SetScaleX(x, resizeCollider);
        SetScaleY(x, resizeCollider);
    }

    /// <summary>
    /// Sets width of GameObject by given x
    /// </summary>
    /// <param name="x">Width in GameCanvas units</param>
    /// <param name="resizeCollider">Resize change collider size (0 to no resize)</param>
    public void SetScaleX(float x, float resizeCollider = 1) {
        if (IsCustomObject) {
            // The localScale factor maps the rect's own width onto the GameCanvas width, so x = 10
            // (MaxWidth) gives a scale equal to ScreenWidth divided by the rect width.
            ThisObject.transform.localScale = new Vector3(GameCanvas.ScreenWidth /
                                                       ThisObject.GetComponent<RectTransform>().rect.width * x / GameCanvas.MaxWidth, ThisObject.transform.localScale.y, 1);
        } else {
            ThisObject.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, GameCanvas.ToScreenSizeX(x));

            //Scale other components
            if (resizeCollider != 0) {
                if (IsBox)
                    try {
                        var v = ThisObject.GetComponent<BoxCollider2D>();
                        // Width is converted with ToScreenSizeY, not ToScreenSizeX, so box
                        // colliders take the vertical scale on both axes.
                        v.size = new Vector2(GameCanvas.ToScreenSizeY(x) * resizeCollider, v.size.y);
                    } catch {
                    }
                else
                    ThisObject.GetComponent<CircleCollider2D>().radius = resizeCollider * GameCanvas.ToScreenSizeX(x) / 2;
            }
        }
    }

    /// <summary>
    /// Sets height of GameObject by given y
    /// </summary>
    /// <param name="y">Height in GameCanvas units</param>
    /// <param name="resizeCollider">Resize change collider size (0 to no resize)</param>
    public void SetScaleY(float y, float resizeCollider = 1) {
        if (IsCustomObject) {
            // Same mapping as SetScaleX, against the canvas height of 15 units.
            ThisObject.transform.localScale = new Vector3(ThisObject.transform.localScale.x, GameCanvas.ScreenHeight /
                                                       ThisObject.GetComponent<RectTransform>().rect.height * y / GameCanvas.MaxHeight, 1);
        } else {
            ThisObject.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, GameCanvas.ToScreenSizeY(y));

            //Scale other components
            if (resizeCollider != 0) {
                if (IsBox) {
                    try {
                        var v = ThisObject.GetComponent<BoxCollider2D>();
                        v.size = new Vector2(v.size.x, GameCanvas.ToScreenSizeY(y) * resizeCollider);
                    } catch {
                    }
                } else {
                    ThisObject.GetComponent<CircleCollider2D>().radius = resizeCollider * GameCanvas.ToScreenSizeY(y) / 2;
                }
            }
        }
    }

    /// <summary>
    /// Both sides are derived from this object's height, so the child stays square when
    /// divingHeight is 0; with divingWidth 2 it is half the parent's height.
    /// </summary>
    protected RectTransform SetChildImage(GameObject child, float divingWidth = 2, float divingHeight = 0) {
        var imageObj = GameUtils.CreateObject(child, ThisObject, 0).GetComponent<RectTransform>();
        // A zero z scale flattens the child to the 2D canvas plane.
        imageObj.localScale = new Vector3(1, 1, 0);
        imageObj.anchoredPosition = new Vector3();
        var thisRect = ThisObject.GetComponent<RectTransform>();
        imageObj.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, thisRect.rect.height / divingWidth);
        if (divingHeight == 0)
            divingHeight = divingWidth;
        imageObj.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, thisRect.rect.height / divingHeight);
        return imageObj;
    }
}
