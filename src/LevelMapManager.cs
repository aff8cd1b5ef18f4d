/*
 * Sets up the island map from the saved player level. It shows that level's maximum bet, lays down
 * the dotted paths to the islands already reached and centers the camera pivot. After that it pans
 * the pivot toward the next island every frame. Scene loads can be delayed by a quarter second.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LevelMapManager : MonoBehaviour {
	[Header("Connections")]
	public GameObject cameraPivot;
	public TravelingLine[] islandWaypoints;
	private PlayerInfo playerInfo;
	public UnityEngine.UI.Text maxBet;
	
	[Header("Settings")]
	public float animationDelay = 1.0f;
	public int currentLevel = 1;
	public float lineDrawTime = 10.0f;
	public AnimationCurve cameraMovementSpeed = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));

    public virtual void Start ()
	{
		playerInfo = PlayerInfo.Get();
		currentLevel = playerInfo.level;
		
		MachineLevel machineLevel = MachineLevelDatabase.GetLevel(currentLevel);
		
		maxBet.text = machineLevel.maxBet.ToString("n0");
		
		// For level 3, paths 0 and 1 appear at once and path 2 is drawn dot by dot; currentLevel
		// must be at least 1.
		for(int i=0; i<currentLevel; i++)
		{
			if(i != currentLevel - 1)
				islandWaypoints[i].Build();
			else
				StartCoroutine(islandWaypoints[i].Draw(lineDrawTime));
		}

		Vector3 newCameraPos = cameraPivot.transform.position;
		newCameraPos.x = islandWaypoints[currentLevel-1].transform.position.x;
		cameraPivot.transform.position = newCameraPos;
	}
	
	public virtual void Update()
	{
		// Reads islandWaypoints[currentLevel], so the array needs currentLevel+1 entries. The
		// curve's value at the seconds since load sets the pan, and this replaces the Start
		// position from the first frame on.
		float desiredX = Mathf.Lerp(islandWaypoints[currentLevel-1].transform.position.x, islandWaypoints[currentLevel].transform.position.x, cameraMovementSpeed.Evaluate(Time.timeSinceLevelLoad));
		
		Vector3 newCameraPos = cameraPivot.transform.position;
		newCameraPos.x = desiredX;
		cameraPivot.transform.position = newCameraPos;
	}
	
	public virtual void SceneChangerDelayed(string sceneToOpen)
	{
		StartCoroutine(LoadSceneAfterDelay(sceneToOpen));
	}
	
	public virtual IEnumerator LoadSceneAfterDelay(string sceneToOpen)
	{
		yield return new WaitForSeconds(0.25f);
		Application.LoadLevel(sceneToOpen);
	}
}
