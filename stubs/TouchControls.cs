// Stand-in for the third-party touch-control package (TouchController, TouchZone, CFInput): only the
// members that the game's scripts call, driven by the engine stand-in's mouse input and buttons.
using System.Collections.Generic;
using UnityEngine;

/// <summary>Holds the touch zones in order and updates them once a frame, before any script reads them.</summary>
public class TouchController : MonoBehaviour
{
    public List<TouchZone> zones = new List<TouchZone>();
    int updatedFrame = -1;

    public TouchZone GetZone(int index)
    {
        Update();
        return zones[index];
    }

    void Update()
    {
        if (updatedFrame == Time.frameCount)
            return;
        updatedFrame = Time.frameCount;
        foreach (var zone in zones)
            zone.Refresh();
    }
}

/// <summary>A screen rectangle, in pixels with y upward, that follows a press begun inside it.</summary>
public class TouchZone
{
    /// <summary>The longest press, in seconds, whose release is a tap.</summary>
    public const float TapTime = 0.3f;

    readonly float x, y, width, height;
    bool pressed, justPressed, justTapped;
    float startTime;
    Vector2 startPos, tapPos, pos, lastPos;

    public TouchZone(float x, float y, float width, float height)
    {
        this.x = x;
        this.y = y;
        this.width = width;
        this.height = height;
    }

    internal void Refresh()
    {
        Vector2 pointer = Input.mousePosition;
        lastPos = pos;
        pos = pointer;
        justPressed = justTapped = false;
        if (Input.GetMouseButtonDown(0) && pointer.x >= x && pointer.x < x + width && pointer.y >= y && pointer.y < y + height)
        {
            pressed = justPressed = true;
            startTime = Time.time;
            startPos = lastPos = pointer;
        }
        else if (pressed && !Input.GetMouseButton(0))
        {
            pressed = false;
            justTapped = Time.time - startTime <= TapTime;
            tapPos = pointer;
        }
    }

    public bool UniPressed() => pressed;
    public bool JustUniPressed() => justPressed;
    public bool JustTapped() => justTapped;
    public Vector2 GetUniStartPos() => startPos;
    public Vector2 GetTapPos() => tapPos;
    public float GetMultiTouchDuration() => pressed ? Time.time - startTime : 0f;
    public Vector2 GetMultiPos() => pos;

    /// <summary>How far the press moved since the last frame, or with true since it began.</summary>
    public Vector2 GetMultiDragDelta(bool fromStart = false) => pos - (fromStart ? startPos : lastPos);
}

public static class CFInput
{
    /// <summary>The virtual buttons ("GravitySwitch", "Boost") arrive as the engine's named buttons.</summary>
    public static bool GetButtonDown(string buttonName) => Input.GetButtonDown(buttonName);
}
