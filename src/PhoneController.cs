/*
 * Turns a left-button drag on the phone into a throw. The press position is stored on mouse down.
 * On release, a drag of at least 75 screen pixels pushes the phone, scaled by 5, at the press
 * point's world position. The release also turns on gravity, disables the collider, shows the
 * sprite and raises PhoneLost.
 */
using UnityEngine;
using System;

public class PhoneController : MonoBehaviour
{
    public event EventHandler PhoneLost;
    private Vector3? downPos;

    public void OnMouseDown()
    {
        if (Input.GetMouseButtonDown(0))
        {
            downPos = Input.mousePosition;
        }
    }

    public void OnMouseUp()
    {
        if (downPos == null)
        {
            return;
        }

        Vector3 v = Input.mousePosition - downPos.Value;

        // For example, a 60-pixel drag returns here and keeps downPos, so nothing is thrown.
        if (v.magnitude < 75)
        {
            return;
        }

        GetComponent<Rigidbody2D>().AddForceAtPosition(new Vector2(v.x, v.y) * 5, Camera.main.ScreenToWorldPoint(downPos.Value));
        GetComponent<Rigidbody2D>().gravityScale = 1;
        GetComponent<BoxCollider2D>().enabled = false;
        GetComponent<SpriteRenderer>().enabled = true;
        downPos = null;

        if (PhoneLost != null)
        {
            PhoneLost(this, new EventArgs());
        }
    }

    public void DisableColliders()
    {
        GetComponent<BoxCollider2D>().enabled = false;
    }
}
