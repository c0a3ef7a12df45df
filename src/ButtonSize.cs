/*
 * Sizes the RectTransform once at Start as a square whose sides are the screen height, or the
 * width when isHeight is false, divided by Size, then removes this component.
 */
using UnityEngine;

public class ButtonSize : MonoBehaviour {
    public float Size;
    public bool isHeight = true;

    // Use this for initialization
    void Start() {
        var v = GetComponent<RectTransform>();
        if (isHeight) {
            // With Size 8 on a 1600-pixel-high screen, both sides become 200.
            v.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, Screen.height / Size);
            v.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, Screen.height / Size);
        } else {
            v.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, Screen.width / Size);
            v.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, Screen.width / Size);
        }
        v = null;
        Destroy(this);
    }
}
