/*
 * Holds editor-assigned sprites and RectTransforms for game objects and exposes them through a
 * static Instance, which is null until Start runs.
 */
using UnityEngine;

public class ObjectsSprites:MonoBehaviour {
    private static ObjectsSprites _this;
    public static ObjectsSprites Instance { get { return _this; } }
    public Sprite SingleSprite, DestroyableSprite, DiableSprite;
    public RectTransform Rotatable, Movable,
                            LockShim,
                            DirectionalForce;
    public Sprite LessForce, MoreForce;

    void Start()
    {
        _this = this;
    }
}
