/*
 * Exposes the latest started Finish through Instance and always uses a circle collider.
 */
using UnityEngine;

public class Finish : BaseGameObject {
    private static Finish _this;
    public override bool IsBox { get { return false; } set { } }
    public static Finish Instance { get { return _this; } }

    public void Start() {
        _this = this;
    }
}
