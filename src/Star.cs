/*
 * A scene star whose IsBox is always false and ignores assignments.
 */
using UnityEngine;
using UnityEngine.UI;

public class Star : BaseGameObject
{
    public override bool IsBox
    {
        get
        {
            return false;
        }
        set
        {
            
        }
    }
}
