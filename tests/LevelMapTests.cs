using UnityEngine;
using Xunit;

public class LevelMapTests : GameTest
{
	[Fact]
	public void MapDrawsThePathsUpToTheLevelAndOpensTheMachine()
	{
		Player.level = 3;
		Open("Level_Map");
		Assert.Equal("10", Shown("Text_MaxBet"));
		// Earlier paths at once, the newest dot by dot, none further.
		Assert.Equal(10, GameObject.Find("Island1").transform.childCount);
		Assert.Equal(10, GameObject.Find("Island2").transform.childCount);
		Assert.Equal(1, GameObject.Find("Island3").transform.childCount);
		Assert.Equal(0, GameObject.Find("Island4").transform.childCount);
		Run("wait 10");
		Assert.Equal(11, GameObject.Find("Island3").transform.childCount);
		Assert.Equal(GameObject.Find("Island3").transform.position, GameObject.Find("XMark(Clone)").transform.position);
		// The camera has moved on from the level's island to the next.
		Assert.Equal(30, GameObject.Find("CameraPivot").transform.position.x, 3);

		Run("ui LevelMapManager SceneChangerDelayed CPS2_Machine", "wait 0.5");
		Assert.Equal("CPS2_Machine", Application.loadedLevelName);
	}
}
