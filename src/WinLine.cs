/*
 * Shows or hides the line and its number text renderers together.
 */
using UnityEngine;

[System.Serializable]
public class WinLine : MonoBehaviour {
	public TextMesh number;
    public virtual void ShowLine (bool show)
	{
		number.GetComponent<Renderer>().enabled = show;
		GetComponent<Renderer>().enabled = show;
	}
}
