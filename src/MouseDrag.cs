using System;
using UnityEngine;

/// <summary>
/// Tells when the player starts and stops dragging this object with the mouse.
/// </summary>
public class MouseDrag : MonoBehaviour
{
    public event Action DragStart;
    public event Action DragEnd;
    private bool isDragging;

    public bool IsDragging
    {
        get { return isDragging; }
    }

    public void OnMouseDown()
    {
        isDragging = true;
        if (DragStart != null)
        {
            DragStart();
        }
    }

    public void OnMouseUp()
    {
        isDragging = false;
        if (DragEnd != null)
        {
            DragEnd();
        }
    }
}
