/*
 * Checks cubot movement either on a real level reopened by World.restart and driven by drags, or
 * on a stage built from row strings and put into level 1's Game. In the rows, as the tests use
 * them, R and P are red and purple cubots, # is ground, . is no ground, b a block and p a purple
 * goal. The first row lies farthest along z: rows "RRb#", "#RP#" put cubots at x 0 and 1 on z 1.
 * Moves go to every cubot, then frames step until the stage is idle.
 */
using System.Collections;
using System.Reflection;
using UnityEngine;
using Xunit;

public class StageTests {
	
	// Level 1 opened, then a stage of these rows put in its Game, its cubots at rest one frame.
	static Stage stageOf(params string[] _rows){
		Game game = World.restart(1);
		Stage stage = new Stage(_rows);
		// mStage is private, so the built stage replaces level 1's through reflection.
		typeof(Game).GetField("mStage", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(game, stage);
		FrameLoop.Step();
		return stage;
	}
	
	static void moveAll(Stage _stage, moveType _move){
		foreach(EntityCubot c in _stage.getCubots()) c.move(_move);
		settle(_stage);
	}
	
	static void settle(Stage _stage){
		// The cap of 600 frames makes a stage that never goes idle end the loop, so the assertions
		// fail instead of the test hanging.
		for(int i = 0; i < 600 && !_stage.isIdle(); i++) FrameLoop.Step();
	}
	
	static EntityCubot cubotAt(Stage _stage, float _x, float _z){
		// Exactly one interactive entity must occupy the cell, or the test fails here.
		ArrayList entities = _stage.getInteractiveEntitiesAt(new Vector3(_x, 0, _z));
		Assert.Single(entities);
		return entities[0] as EntityCubot;
	}
	
	static EntityCaseBlock blockAt(Stage _stage, float _x, float _z){
		return _stage.getCaseEntitiesAt(new Vector3(_x, 0, _z))[0] as EntityCaseBlock;
	}
	
	static void dragRight(){ World.drag(0.3f, 0.5f, 0.7f, 0.5f); }
	
	[Fact]
	public void aDragRightTakesRedTwoCellsRightAndPurpleTwoLeft(){
		// Level 2 after one right drag: red goes two cells right to x 2 facing 180 degrees, and
		// purple two cells left to x 2 facing 0.
		Stage stage = World.restart(2).getStage();
		dragRight();
		World.wait(1);
		EntityCubot red = cubotAt(stage, 2, 1);
		EntityCubot purple = cubotAt(stage, 2, 0);
		Assert.Equal(colorType.Red, red.getColor());
		Assert.Equal(colorType.Purple, purple.getColor());
		Assert.Equal(180, GameObject.Find("CubotRed").transform.eulerAngles.y, 2);
		Assert.Equal(0, GameObject.Find("CubotPurple").transform.eulerAngles.y, 2);
		Assert.Equal(0, FrameLoop.errors);
	}
	
	[Fact]
	public void cubotsOnTheirGoalsArePlacedAndFinishTheLevel(){
		Game game = World.restart(2);
		dragRight();
		World.wait(1);
		foreach(EntityCubot c in game.getStage().getCubots()) Assert.False(c.getIsPlaced());
		dragRight();
		World.wait(1);
		Assert.Equal(colorType.Red, cubotAt(game.getStage(), 4, 1).getColor());
		foreach(EntityCubot c in game.getStage().getCubots()) Assert.True(c.getIsPlaced());
		// Two right drags finish level 2, recorded as a best of 4.
		Assert.Equal(4, LevelsManager.DefaultLevelsManager().getLevel(2).getIsFinishNbrMove());
		// A red cubot on a purple goal is not placed.
		Stage stage = stageOf("R#p");
		// xUp takes the red cubot two cells onto the purple goal at x 2.
		moveAll(stage, moveType.xUp);
		Assert.False(cubotAt(stage, 2, 0).getIsPlaced());
		Assert.Equal(0, FrameLoop.errors);
	}
	
	[Fact]
	public void aCubotTakesOneCellWhenTheFarCellHasNoGroundOrACubot(){
		// The front cubot's far cell has no ground; the back one's far cell then holds the front one.
		Stage stage = stageOf("RR#.");
		EntityCubot back = cubotAt(stage, 0, 0);
		EntityCubot front = cubotAt(stage, 1, 0);
		// Front at x 1 stops at 2 since 3 has no ground; back at 0 stops at 1 since 2 is then
		// held.
		moveAll(stage, moveType.xUp);
		Assert.Equal(new Vector3(1, 0, 0), back.getPosition());
		Assert.Equal(new Vector3(2, 0, 0), front.getPosition());
		Assert.Equal(0, FrameLoop.errors);
	}
	
	[Fact]
	public void blockedCubotsAndCubotsFacingEachOtherStay(){
		// Far row: a cubot into a cubot that moves into a raised block; near row: red faces purple.
		Stage stage = stageOf("RRb#", "#RP#");
		// The block at x 2, z 1 is raised and settled before the move, so every cubot must end
		// where it began.
		blockAt(stage, 2, 1).activateBlock(0);
		settle(stage);
		EntityCubot[] cubots = { cubotAt(stage, 0, 1), cubotAt(stage, 1, 1), cubotAt(stage, 1, 0), cubotAt(stage, 2, 0) };
		moveAll(stage, moveType.xUp);
		Assert.Equal(new Vector3(0, 0, 1), cubots[0].getPosition());
		Assert.Equal(new Vector3(1, 0, 1), cubots[1].getPosition());
		Assert.Equal(new Vector3(1, 0, 0), cubots[2].getPosition());
		Assert.Equal(new Vector3(2, 0, 0), cubots[3].getPosition());
		Assert.Equal(0, FrameLoop.errors);
	}
	
	[Fact]
	public void theLessImportantPurpleGivesWayToRedAfterEightTries(){
		// Both want cell 1; each one's far cell is claimed by the other.
		Stage stage = stageOf("R#P");
		EntityCubot red = cubotAt(stage, 0, 0);
		EntityCubot purple = cubotAt(stage, 2, 0);
		foreach(EntityCubot c in stage.getCubots()) c.move(moveType.xUp);
		// For 8 frames red waits at x 0; then purple gives way, red takes the single cell to x 1
		// and purple stays at 2.
		for(int i = 0; i < 8; i++) FrameLoop.Step();
		Assert.Equal(new Vector3(0, 0, 0), red.getPosition());
		settle(stage);
		Assert.Equal(new Vector3(1, 0, 0), red.getPosition());
		Assert.Equal(new Vector3(2, 0, 0), purple.getPosition());
		Assert.Equal(0, FrameLoop.errors);
	}
	
	[Fact]
	public void aCubotSteppingOffTheGroundFallsTenDropsAndIsDestroyed(){
		Stage stage = World.restart(1).getStage();
		EntityCubot red = stage.getCubots()[0] as EntityCubot;
		World.drag(0.7f, 0.5f, 0.3f, 0.5f);
		float lowest = 0;
		// Steps until the cubot leaves the stage while recording its lowest y, which must reach
		// -9; its GameObject is destroyed as well.
		for(int i = 0; i < 600 && stage.getCubots().Count > 0; i++){
			lowest = System.Math.Min(lowest, red.getPosition().y);
			FrameLoop.Step();
		}
		Assert.Empty(stage.getCubots());
		Assert.Equal(-9, lowest);
		Assert.Null(GameObject.Find("CubotRed"));
		Assert.Equal(0, FrameLoop.errors);
	}
	
	[Fact]
	public void aCubotJumpingOverABlockRaisesItAQuarterSecondLater(){
		Stage stage = World.restart(3).getStage();
		EntityCubot red = stage.getCubots()[0] as EntityCubot;
		EntityCaseBlock block = blockAt(stage, 1, 0);
		dragRight();
		// Up to 60 frames for red to land at x 2 beyond the block at x 1; the block is still down
		// at 0.2 s and raised to y 1 by 0.3 s.
		for(int i = 0; i < 60 && red.getPosition().x != 2; i++) FrameLoop.Step();
		Assert.Equal(new Vector3(2, 0, 0), red.getPosition());
		World.wait(0.2f);
		Assert.Equal(0, block.getPosition().y);
		World.wait(0.1f);
		Assert.Equal(new Vector3(1, 1, 0), block.getPosition());
		Assert.Equal(0, FrameLoop.errors);
	}
	
	[Fact]
	public void aBlockLiftsTheCubotOnItAndBringsItDownAgain(){
		Stage stage = stageOf("R#b");
		EntityCubot red = cubotAt(stage, 0, 0);
		// Red walks two cells onto the block; raising the block lifts red to y 1, and a second
		// activation lowers both.
		moveAll(stage, moveType.xUp);
		Assert.Equal(new Vector3(2, 0, 0), red.getPosition());
		EntityCaseBlock block = blockAt(stage, 2, 0);
		block.activateBlock(0);
		settle(stage);
		Assert.Equal(new Vector3(2, 1, 0), red.getPosition());
		block.activateBlock(0);
		settle(stage);
		Assert.Equal(new Vector3(2, 0, 0), red.getPosition());
		Assert.Equal(new Vector3(2, 0, 0), block.getPosition());
		Assert.Equal(0, FrameLoop.errors);
	}
	
	[Fact]
	public void cubotsBlinkForTwoSecondsAsTheLevelOpens(){
		World.restart(1);
		Renderer renderer = GameObject.Find("CubotRed").renderer;
		// At the start the cubot carries a second material, highlight_none; a second later only
		// its own material is left.
		Assert.Equal(2, renderer.materials.Length);
		Assert.Equal("Materials/highlight_none", renderer.materials[1].name);
		World.wait(1);
		Assert.Single(renderer.materials);
		Assert.NotEqual("Materials/highlight_none", renderer.materials[0].name);
		Assert.Equal(0, FrameLoop.errors);
	}
}
