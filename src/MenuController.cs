/*
 * Empty virtual handlers for button presses and line counts; overrides supply behavior.
 */
using UnityEngine;

[System.Serializable]
public class MenuController : MonoBehaviour {
	public virtual void ButtonPress (int buttonTag)
	{
	}
	
	public virtual void ShowLineCount (int count)
	{
	}
}
