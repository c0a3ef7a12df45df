/*
 * Sets the Text font size once at Start to the GameCanvas or screen height or width divided by
 * size, then removes this component.
 */
using UnityEngine;
using UnityEngine.UI;

public class FontSize : MonoBehaviour {
    public byte size;
    public bool IsGameCanvasRect;
    public bool isHieght = true;

    void Start() {
        var text = gameObject.GetComponent<Text>();
        if (text != null) {
            if (IsGameCanvasRect) {
                // With size 20 and a canvas height of 1080, the font size becomes 54.
                if (isHieght)
                    text.fontSize = (int)(GameCanvas.ScreenHeight / size);
                else
                    text.fontSize = (int)(GameCanvas.ScreenWidth / size);
            } else if (isHieght)
                text.fontSize = (int)(Screen.height / size);
            else
                text.fontSize = (int)(Screen.width / size);
        }
        text = null;
        Destroy(this);
    }
}
