/*
 * Checks level progress through the shared World helper and LevelsManager: finish counts,
 * unlocking, one cubot per first finish, episode groups, the solution helper and each level's
 * panel order. Each test begins with World.startMenu or World.startLevel, which reset the frame
 * loop, so progress only carries over when PLAYERPREFS points at a file.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelsTests {
	
	[Fact]
	public void eachLevelIsFinishedInItsBestPossibleMovesAndOpensTheNext(){
		// The world is rebuilt at level 1 on every pass, so the finishes below must unlock the
		// level under test again; for level 3, levels 1 and 2 are finished with 9 moves and
		// lastUnlocked becomes 3.
		for(int level = 1; level <= 3; level++)
		{
			World.startLevel(1);
			for(int finished = 1; finished < level; finished++) World.levels().finishLevel(finished, 9);
			Assert.Equal(level, World.levels().lastUnlocked());
			World.levels().startLevelNoCinematic(level);
			// The 1.2-second wait lets the opening fade end before input, and each right drag then
			// gets a second to settle.
			World.wait(1.2f);
			World.drag(0.3f, 0.5f, 0.7f, 0.5f);
			World.wait(1);
			World.drag(0.3f, 0.5f, 0.7f, 0.5f);
			World.wait(1);
			Assert.Equal(World.levels().getLevel(level).getIsWorldFinishNbrMove(), World.levels().getLevel(level).getIsFinishNbrMove());
			Assert.Equal(level, World.levels().getCubot());
			Assert.Equal(level < 3 ? level + 1 : 0, World.levels().lastUnlocked());
			Assert.Equal(0, FrameLoop.errors);
		}
	}
	
	[Fact]
	public void playLeavesForTheEpisodesOnceEveryLevelIsFinished(){
		World.startMenu();
		for(int level = 1; level <= 3; level++) World.levels().finishLevel(level, 9);
		string output = World.output(delegate {
			World.wait(2);
			World.click(0.5f, 0.5f);
			World.wait(2);
		});
		// Play is clicked at the screen's centre with all three levels done; the console capture
		// holds any LoadLevel line, and none may name Game.
		Assert.DoesNotContain("LoadLevel Game", output);
		Assert.Contains("Play", World.texts());
		Assert.Equal(0, FrameLoop.errors);
	}
	
	[Fact]
	public void finishingKeepsTheLowerBestAndEarnsOneCubotTheFirstTime(){
		World.startMenu();
		// Bests of 7, then 5, then 6 leave 5, and only the first finish adds a cubot; level 1 is
		// still unfinished, so lastUnlocked stays 1.
		World.levels().finishLevel(2, 7);
		World.levels().finishLevel(2, 5);
		World.levels().finishLevel(2, 6);
		Assert.Equal(5, World.levels().getLevel(2).getIsFinishNbrMove());
		Assert.Equal(1, World.levels().getCubot());
		Assert.Equal(1, World.levels().lastUnlocked());
	}
	
	[Fact]
	public void progressPurchasesAndCubotsAreKeptAcrossStartsUntilCleared(){
		// With PLAYERPREFS on a temporary file, each startMenu reloads what the previous world
		// saved; the finally block unsets it and deletes the file so later tests start empty.
		string file = Path.GetTempFileName();
		Environment.SetEnvironmentVariable("PLAYERPREFS", file);
		try
		{
			World.startMenu();
			for(int level = 1; level <= 3; level++) World.levels().finishLevel(level, 9);
			World.levels().getLevel(2).setBuySolution(true);
			// Three first finishes earn 3 cubots; removing 2 leaves the 1 that must survive the
			// restart.
			World.levels().removeCubot(2);
			World.startMenu();
			Assert.True(World.levels().getLevel(2).getBuySolution());
			Assert.False(World.levels().getLevel(1).getBuySolution());
			Assert.Equal(1, World.levels().getCubot());
			Assert.Equal(0, World.levels().lastUnlocked());
			World.levels().clearLevels();
			World.startMenu();
			Assert.False(World.levels().getLevel(2).getBuySolution());
			Assert.Equal(0, World.levels().getCubot());
			Assert.Equal(1, World.levels().lastUnlocked());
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
		Assert.Equal(1, World.levels().lastUnlockedGroup());
		World.levels().finishLevel(1, 9);
		World.levels().finishLevel(2, 9);
		Assert.Equal(2, World.levels().lastUnlockedGroup());
		World.levels().finishLevel(3, 9);
		Assert.Equal(2, World.levels().lastUnlockedGroup());
	}
	
	[Fact]
	public void theSolutionAskedIsForTheCurrentPlayOnly(){
		World.startLevel(2);
		World.wait(0.1f);
		Assert.Equal(2, World.game().getLevelNum());
		Assert.False(World.game().getHelper().isActivate());
		World.levels().getLevel(2).setWantSolution(true);
		Assert.True(World.game().getHelper().isActivate());
		World.levels().startLevelNoCinematic(2);
		World.wait(0.1f);
		Assert.True(World.game().getHelper().isActivate());
		World.levels().startLevel(2);
		World.wait(0.1f);
		Assert.False(World.game().getHelper().isActivate());
	}
	
	[Fact]
	public void everyLevelOpensFadedAndHoldsThePiracyCheckAndTheTutorials(){
		World.startMenu();
		// Reflection lists every type named Tuto…Panel except TutoWinCubotPanel, so a new tutorial
		// panel class must be placed in some level and changes the count of 14 below.
		string[] tutorials = typeof(Game).Assembly.GetTypes().Select(type => type.Name).Where(name => name.StartsWith("Tuto") && name.EndsWith("Panel") && name != "TutoWinCubotPanel").ToArray();
		string[] placed = new string[0];
		for(int level = 1; level <= 3; level++)
		{
			string[] panels = World.levels().getLevel(level).getPanels();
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
