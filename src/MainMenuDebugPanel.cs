using UnityEngine;

[System.Serializable]
public class MainMenuDebugPanel : MonoBehaviour {
	public GameObject panel;
	public MachineLevelDatabase levelDatabase;
	public PayoutManager payoutManager;
	
	public virtual void TogglePanelClicked()
	{
	}
	
	public virtual void NextLevel()
	{
	}
	
	public virtual void ResetAll()
	{
	}
	
	public virtual void ResetLevel()
	{
	}
	
	public virtual void ResetCollectionTimer()
	{
	}
	
	public virtual void ForceDailyPayout()
	{
	}
}
