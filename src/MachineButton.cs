/*
 * A physical machine button. When selected it slides to pressedPositionChange, and when deselected
 * it slides back to its local origin. A press forwards its buttonTag to menuController. While
 * isEnabled is false, both movement and presses are ignored.
 */
using UnityEngine;
using System.Collections;

public class MachineButton : Button
{
    public int buttonTag;
    public MenuController menuController;
    public bool isEnabled = true;
    public float animationTime = 0.25f;
    public Vector3 pressedPositionChange = new Vector3(0, 0, 0.1f);
    public GameObject analyticsManager;

    public override IEnumerator MoveButton(Vector3 startPosition, Vector3 endPosition)
    {
        float currentTime = 0;
        while (currentTime < 1)
        {
            // With animationTime at 0.25 the slide takes a quarter second. Vector3.Lerp clamps, so
            // the last frame ends exactly on endPosition.
            currentTime = currentTime + Time.deltaTime / animationTime;
            transform.localPosition = Vector3.Lerp(startPosition, endPosition, currentTime);
            yield return null;
        }
    }

    /// <summary>
    /// Positions are set outright, not offset, so the rest position is always the local origin.
    /// </summary>
    public override void ButtonStateChange(bool isSelected)
    {
        if (!isEnabled)
            return;

        //If it's selected move it down
        if (isSelected)
            StartCoroutine(MoveButton(Vector3.zero, pressedPositionChange));
        //Otherwise move it up
        else
            StartCoroutine(MoveButton(pressedPositionChange, Vector3.zero));
    }

    public override void ButtonPressed()
    {
        if (!isEnabled)
            return;
        menuController.ButtonPress(buttonTag);
    }
}
