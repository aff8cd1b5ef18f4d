/*
 * Pages through the three-page pay table, which wraps in both directions, and leaves it for the
 * menu it was opened from.
 */
using UnityEngine;
using Xunit;

public class PayTableTests : GameTest
{
	[Fact]
	public void PagesWrapBothWaysAndBackReturnsToTheMenu()
	{
		Open("How_To_Play");
		Run("ui PayTableController PreviousPage");
		Assert.NotNull(GameObject.Find("Text_Page3"));
		Assert.Null(GameObject.Find("Text_Page1"));
		Run("ui PayTableController NextPage");
		Assert.NotNull(GameObject.Find("Page1"));
		Assert.Null(GameObject.Find("Page3"));
		Run("ui PayTableController BackButtonPressed");
		Assert.Equal("Main_Menu", Application.loadedLevelName);
	}
}
