/*
 * Pages through the pay table by showing one page's object pair and hiding the rest, wrapping at
 * both ends. It leaves for either the menu or the machine.
 */
using UnityEngine;

[System.Serializable]
public class PayTableController : MonoBehaviour {
	[System.NonSerialized]
	public static bool backToMenu = true;
	public PayTablePage[] pageObjects;
	public int pageIndex = 0;
	
	public virtual void OnDisable()
	{
		backToMenu = true;
	}
	
	public virtual void BackButtonPressed ()
	{
		if(backToMenu)
			Application.LoadLevel("Main_Menu");
		else
			Application.LoadLevel("CPS2_Machine");
	}
	
	public virtual void NextPage ()
	{
		pageIndex++;
		// Needs at least one page; with 4 pages, index 3 wraps to 0.
		pageIndex %= pageObjects.Length;
		SwitchToPage(pageIndex);
	}
	
	public virtual void PreviousPage ()
	{
		pageIndex--;
		if(pageIndex < 0)
			pageIndex = pageObjects.Length - 1;
		SwitchToPage(pageIndex);
	}
	
	public virtual void SwitchToPage (int index)
	{
		for(int i=0; i<pageObjects.Length;i++)
		{
			pageObjects[i].parentObject.SetActive(false);
			pageObjects[i].uiParentObject.SetActive(false);
		}
		pageObjects[index].parentObject.SetActive(true);
		pageObjects[index].uiParentObject.SetActive(true);
	}
}
