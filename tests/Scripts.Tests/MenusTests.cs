using UnityEngine;
using Xunit;

public class MenusTests {
	
	[Fact]
	public void mainMenuShowsAfterThePadChoiceOnAFirstStart(){
		FrameLoop.Reset();
		StandaloneControlsManager.DefaultStandaloneControlsManager();
		Application.LoadLevel("Menus");
		World.wait(3);
		Assert.Contains("Play", World.texts());
		Assert.Contains("Show menu", World.texts());
		Assert.Equal(0, PlayerPrefs.GetInt("StandaloneControlsType", -1));
		Assert.Equal(0, FrameLoop.errors);
	}
}
