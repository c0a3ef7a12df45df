/*
 * Calls OnDoubleClick when two presses come quickly and the second is released soon after.
 * touchCount tracks the stage and ticks holds the time of the last step in DateTime ticks of 100
 * nanoseconds, so the default DetouchedTimeout is 0.25 seconds and PressedTimeout is 1.5 seconds.
 */
using System;
using UnityEngine;

public class DoubleClick : MonoBehaviour {
    public int PressedTimeout = 15000000;
    public int DetouchedTimeout = 2500000;
    private int touchCount;
    private long ticks;

    public Action OnDoubleClick { get; set; }

    void Update() {
        if (Input.GetMouseButtonDown(0) || Input.touchCount == 1 && Input.GetTouch(0).phase == TouchPhase.Began) {
            if (touchCount == 0) {
                ticks = DateTime.Now.Ticks;
                touchCount = 1;
            } else if (touchCount == 1) {
                // ticks was reset at the first release, so a second press must come within
                // DetouchedTimeout of that release; a later press restarts as a new first press.
                if (DateTime.Now.Ticks - ticks < DetouchedTimeout) {
                    touchCount = 2;
                    ticks = DateTime.Now.Ticks;
                } else {
                    touchCount = 1;
                    ticks = DateTime.Now.Ticks;

                }
            }
        } else if (Input.GetMouseButtonUp(0) || Input.touchCount == 1 && Input.GetTouch(0).phase == TouchPhase.Ended) {
            if (touchCount == 1) {
                // Holding the first press for PressedTimeout or longer cancels the sequence.
                if (DateTime.Now.Ticks - ticks >= PressedTimeout) {
                    touchCount = 0;
                }
                ticks = DateTime.Now.Ticks;
            } else if (touchCount == 2) {
                touchCount = 0;

                if (DateTime.Now.Ticks - ticks < PressedTimeout) {
                    OnDoubleClick();
                }
            }
        }
    }
}
