/*
 * Teleports a Shim-tagged object entering this trigger to NextPortal, flagging both portals so the
 * arrival doesn't send it back. Each flag clears when the Shim leaves that portal.
 */
using UnityEngine;

public class Portal : BaseGameObject
{
    public Portal NextPortal;
    private bool _hasStayed;

    void OnTriggerEnter2D(Collider2D col)
    {
        if (!_hasStayed && col.tag == "Shim")
        {
            NextPortal._hasStayed = true;
            col.transform.position = NextPortal.gameObject.transform.position;
            _hasStayed = true;
        }
    }
    void OnTriggerExit2D(Collider2D col)
    {
        if (_hasStayed && col.tag == "Shim")
            _hasStayed = false;
    }
}
