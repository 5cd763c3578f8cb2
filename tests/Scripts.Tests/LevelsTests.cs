using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelsTests {
	
	static LevelsManager levels(){ return LevelsManager.DefaultLevelsManager(); }
	
	static Game game(){ return GameObject.Find("Game").GetComponent("Game") as Game; }
	
	[Fact]
	public void eachLevelIsFinishedInItsBestPossibleMovesAndOpensTheNext(){
		for(int level = 1; level <= 3; level++)
		{
			World.startLevel(1);
			for(int finished = 1; finished < level; finished++) levels().finishLevel(finished, 9);
			Assert.Equal(level, levels().lastUnlocked());
			levels().startLevelNoCinematic(level);
			World.wait(1.2f);
			World.drag(0.3f, 0.5f, 0.7f, 0.5f);
			World.wait(1);
			World.drag(0.3f, 0.5f, 0.7f, 0.5f);
			World.wait(1);
			Assert.Equal(levels().getLevel(level).getIsWorldFinishNbrMove(), levels().getLevel(level).getIsFinishNbrMove());
			Assert.Equal(level, levels().getCubot());
			Assert.Equal(level < 3 ? level + 1 : 0, levels().lastUnlocked());
			Assert.Equal(0, FrameLoop.errors);
		}
	}
	
	[Fact]
	public void playLeavesForTheEpisodesOnceEveryLevelIsFinished(){
		World.startMenu();
		for(int level = 1; level <= 3; level++) levels().finishLevel(level, 9);
		StringWriter output = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(output);
		try
		{
			World.wait(2);
			World.click(0.5f, 0.5f);
			World.wait(2);
		}
		finally { Console.SetOut(console); }
		Assert.DoesNotContain("LoadLevel Game", output.ToString());
		Assert.Contains("Play", World.texts());
		Assert.Equal(0, FrameLoop.errors);
	}
	
	[Fact]
	public void finishingKeepsTheLowerBestAndEarnsOneCubotTheFirstTime(){
		World.startMenu();
		levels().finishLevel(2, 7);
		levels().finishLevel(2, 5);
		levels().finishLevel(2, 6);
		Assert.Equal(5, levels().getLevel(2).getIsFinishNbrMove());
		Assert.Equal(1, levels().getCubot());
		Assert.Equal(1, levels().lastUnlocked());
	}
	
	[Fact]
	public void progressPurchasesAndCubotsAreKeptAcrossStartsUntilCleared(){
		string file = Path.GetTempFileName();
		Environment.SetEnvironmentVariable("PLAYERPREFS", file);
		try
		{
			World.startMenu();
			for(int level = 1; level <= 3; level++) levels().finishLevel(level, 9);
			levels().getLevel(2).setBuySolution(true);
			levels().removeCubot(2);
			World.startMenu();
			Assert.True(levels().getLevel(2).getBuySolution());
			Assert.False(levels().getLevel(1).getBuySolution());
			Assert.Equal(1, levels().getCubot());
			Assert.Equal(0, levels().lastUnlocked());
			levels().clearLevels();
			World.startMenu();
			Assert.False(levels().getLevel(2).getBuySolution());
			Assert.Equal(0, levels().getCubot());
			Assert.Equal(1, levels().lastUnlocked());
		}
		finally
		{
			Environment.SetEnvironmentVariable("PLAYERPREFS", null);
			File.Delete(file);
		}
	}
	
	[Fact]
	public void lastUnlockedGroupFollowsTheEpisodes(){
		World.startMenu();
		Assert.Equal(1, levels().lastUnlockedGroup());
		levels().finishLevel(1, 9);
		levels().finishLevel(2, 9);
		Assert.Equal(2, levels().lastUnlockedGroup());
		levels().finishLevel(3, 9);
		Assert.Equal(2, levels().lastUnlockedGroup());
	}
	
	[Fact]
	public void theSolutionAskedIsForTheCurrentPlayOnly(){
		World.startLevel(2);
		World.wait(0.1f);
		Assert.Equal(2, game().getLevelNum());
		Assert.False(game().getHelper().isActivate());
		levels().getLevel(2).setWantSolution(true);
		Assert.True(game().getHelper().isActivate());
		levels().startLevelNoCinematic(2);
		World.wait(0.1f);
		Assert.True(game().getHelper().isActivate());
		levels().startLevel(2);
		World.wait(0.1f);
		Assert.False(game().getHelper().isActivate());
	}
	
	[Fact]
	public void everyLevelOpensFadedAndHoldsThePiracyCheckAndTheTutorials(){
		World.startMenu();
		string[] tutorials = typeof(Game).Assembly.GetTypes().Select(type => type.Name).Where(name => name.StartsWith("Tuto") && name.EndsWith("Panel") && name != "TutoWinCubotPanel").ToArray();
		string[] placed = new string[0];
		for(int level = 1; level <= 3; level++)
		{
			string[] panels = levels().getLevel(level).getPanels();
			int piracy = Array.IndexOf(panels, "PiracyPanel");
			Assert.Equal("FadePanel", panels[0]);
			Assert.True(piracy > 0);
			Assert.True(Array.IndexOf(panels, "TutoUndoPanel") < 0 || Array.IndexOf(panels, "TutoUndoPanel") > piracy);
			Assert.True(Array.IndexOf(panels, "TutoPauseMenuPanel") < 0 || Array.IndexOf(panels, "TutoPauseMenuPanel") > piracy);
			placed = placed.Concat(panels).ToArray();
		}
		Assert.Equal(14, tutorials.Length);
		Assert.All(tutorials, tutorial => Assert.Contains(tutorial, placed));
	}
}
