/*
 * Holds the scene object and UI object shown together for one page.
 */
using UnityEngine;

[System.Serializable]
public class PayTablePage {
	public GameObject parentObject;
	public GameObject uiParentObject;
}
