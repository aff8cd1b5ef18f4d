/*
 * Checks scene effects: camera placement for a 4:3 screen and gyro turn, the menu boat's
 * move-and-pause cycle with drifting water, and mini-game objects riding the waves.
 */
using UnityEngine;
using Xunit;

public class SceneEffectTests : GameTest
{
	[Fact]
	public void CameraMovesForA4By3ScreenAndTurnsWithTheGyro()
	{
		Screen.width = 1024;
		Screen.height = 768;
		Input.gyro.attitude = Quaternion.Euler(10, 20, 0);
		Open("Main_Menu");
		Transform camera = GameObject.Find("Main Camera").transform;
		Assert.Equal(-12, camera.position.z, 1);
		Assert.Equal(1, camera.position.y, 3);
		// The camera's rotation matches the gyro attitude set above.
		Assert.Equal(Quaternion.Euler(10, 20, 0).eulerAngles, camera.rotation.eulerAngles);
	}

	[Fact]
	public void MenuBoatMovesThenPausesAndTheWaterDrifts()
	{
		Transform boat = GameObject.Find("MenuBoat").transform;
		Material water = GameObject.Find("Water").GetComponent<Renderer>().material;
		// The boat is near x 0 at 2.5 s and reaches 8 by 5.5 s. It stays there through 9.5 s and
		// is between -8 and 0 by 11.5 s.
		Run("wait 2.5");
		Assert.Equal(0, boat.position.x, 0);
		Run("wait 3");
		Assert.Equal(8, boat.position.x, 3);
		Run("wait 4");
		Assert.Equal(8, boat.position.x, 3);
		Run("wait 2");
		Assert.InRange(boat.position.x, -8, 0);
		Vector4 drift = water.GetVector("_WaveAndDistance");
		Assert.True(drift.x > 0 && drift.y < 0);
	}

	[Fact]
	public void RipplesAndFloatsFollowTheWaves()
	{
		Open("MiniGame");
		Run("wait 1.3");
		Waves waves = Find<Waves>("Waves");
		Vector3 ripple = GameObject.Find("Ripple1").transform.position;
		// A ripple sits at the negative of the world wave height under it, and is not at 0.
		Assert.Equal(-waves.WorldWaveHeightAt(new Vector3(ripple.x, 0, ripple.z)), ripple.y, 4);
		Assert.NotEqual(0, ripple.y);
		// The buoy's position equals the wave height result at (-6, 0, 1).
		Assert.Equal(waves.WaveHeightAt(new Vector3(-6, 0, 1)), GameObject.Find("Buoy").transform.position);
		Assert.Equal(new Vector3(0, 7, 0), GameObject.Find("CannonLabel").transform.position);
	}
}
