/*
 * Runs the main menu: it starts the menu music, loads the level data and reports the app version
 * and scene to the analytics object. It changes scenes either immediately or after 0.25 seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MainMenuManager : MonoBehaviour {
	public MachineLevelDatabase levelDatabase;
	public GameObject analyticsManager;
	public string versionNumber;
	
	public virtual void SceneChanger (string sceneToOpen)
	{
		Application.LoadLevel(sceneToOpen);
	}
	
	public virtual void SceneChangerDelayed (string sceneToOpen)
	{
		StartCoroutine(LoadSceneAfterDelay(sceneToOpen));
	}
	
	public virtual IEnumerator LoadSceneAfterDelay(string sceneToOpen)
	{
		yield return new WaitForSeconds(0.25f);
		Application.LoadLevel(sceneToOpen);
	}

	public virtual void Start ()
	{
		MusicBox.SetVolumes();
		MusicBox.PlayMenuTrack();
		
		// The levels are loaded here, before the map or the machine asks for one.
		MachineLevelDatabase.UpdateLevels();
		
		versionNumber = Application.version;
		
		// SendMessage calls methods named GameVersion and SceneSelect on the analytics object's
		// components.
		analyticsManager.SendMessage("GameVersion", versionNumber);
		analyticsManager.SendMessage("SceneSelect","MainMenu");
	}
}
