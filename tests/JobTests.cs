/*
 * Each test launches a fresh Game on its own progress folder and plays one part of the game
 * through text commands. It checks the printed screen, the loaded scene name and the saved
 * progress.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using Zenrotor.Environment;

// One test a job of shared/jobs.md, through the player's scenes.
public class JobTests
{
	[Fact]
	public void SplashShowsThenOpensTheMainMenu()
	{
		Game game = new Game();
		// After 0.1 s the splash texture is on screen; two more seconds open the main menu.
		Assert.Contains("texture Splash.0", game.Do("wait 0.1", "show"));
		Assert.Contains("scene: scene_mainmenu", game.Do("wait 2"));
	}

	[Fact]
	public void FirstLaunchUnlocksStageZeroAndEachFirstLevelOnce()
	{
		Game game = new Game();
		Assert.False(GameEnvironment.IsStageLocked(0));
		Assert.True(GameEnvironment.IsStageLocked(1));
		Assert.False(GameEnvironment.IsLevelLocked(0, 0));
		Assert.False(GameEnvironment.IsLevelLocked(1, 0));
		Assert.True(GameEnvironment.IsLevelLocked(0, 1));
		// A lock saved to the same folder is read back by a second launch, so first-launch
		// unlocking does not run again over it.
		PlayerPrefs.SetInt("Stages.0.lock", 1);
		GameEnvironment.SaveGameProgress();
		new Game(1, game.folder);
		Assert.True(GameEnvironment.IsStageLocked(0));
	}

	[Fact]
	public void AlbumReadsStagesAndLevelsAndLoadsThePhoto()
	{
		new Game();
		Stage[] data = GameObject.FindGameObjectWithTag("XMLReader").GetComponent<AlbumXml>().data;
		// Two stages of two levels each; stage 1's level 1 is 4 by 4 with shuffle 8.
		Assert.Equal(new int[] { 2, 2 }, data.Select(stage => stage.levels.Length));
		Level level = data[1].levels[1];
		Assert.Equal(new int[] { 4, 4, 8 }, new int[] { level.size.line, level.size.column, level.shuffle });
		Assert.Equal("Photos/stage1_level1", level.LoadTexture().name);
	}

	[Fact]
	public void StageListShowsLockedStagesWithoutButtonAndScrolls()
	{
		Game game = new Game().ToMenu();
		string screen = game.Screen();
		// The trailing space stops level button names such as "0/Play" from matching; locked stage
		// 1 has no button but shows a lock.
		Assert.Contains("button 0 ", screen);
		Assert.DoesNotContain("button 1 ", screen);
		Assert.Contains("texture Lock", screen);
		float before = Game.Drawn("Photos/stage1_level0").x;
		// Dragging from (600, 240) by 300 px to the left is expected to move the stage list more
		// than 100 px.
		game.Do("drag 600 240 -300 0");
		Assert.True(Game.Drawn("Photos/stage1_level0").x < before - 100);
	}

	[Fact]
	public void LevelListShowsLocksAndStarsAndBackReturns()
	{
		Game game = new Game().ToMenu();
		GameEnvironment.RegisterStars(0, 0, 2);
		string screen = game.Do("tap 0", "show");
		Assert.Contains("button Play", screen);
		Assert.Contains("texture Lock", screen);
		// Level 0's two stars show as two gold and one silver; locked level 1 adds to neither
		// count.
		Assert.Equal(2, Game.Count(screen, "Star.Gold"));
		Assert.Equal(1, Game.Count(screen, "Star.Silver"));
		// The two tiles and the margin between them sit in the middle of the 800-wide screen.
		Rect second = Game.Drawn("Photos/stage0_level1");
		// The gap to the left of the first tile equals the gap to the right of the second, within
		// 1 px.
		Assert.Equal(800 - second.x - second.width, Game.Drawn("Photos/stage0_level0").x, 1);
		screen = game.Do("tap Back", "show");
		Assert.Contains("button 0 ", screen);
		Assert.DoesNotContain("Play", screen);
	}

	[Fact]
	public void TutorialOnFirstPlayHandsBackAndStartsTheLevel()
	{
		Game game = new Game().ToMenu();
		// First play opens the tutorial instead of the level; the fourth page's button hands back
		// to the level and clears the first-play flag.
		Assert.Contains("\"Swipe a row", game.Do("tap 0", "tap 0/Play", "show"));
		Assert.Contains("\"Stars unlock", game.Do("tap Button_Tutorial_0", "tap Button_Tutorial_1", "tap Button_Tutorial_2", "show"));
		game.Do("tap Button_Tutorial_3", "wait 1.5");
		Assert.Equal("scene_gameplay", Application.loadedLevelName);
		Assert.False(GameEnvironment.IsFirstPlay());
	}

	[Fact]
	public void LevelLaysOutOneShuffledPieceACellWithItsTile()
	{
		new Game().ToMenu().IntoLevel(0, 0);
		// Level 0 of stage 0 is 2 by 2: four pieces, each tile once, and not already solved.
		Assert.Equal(4, UnityEngine.Object.FindObjectsOfType(typeof(Piece)).Length);
		string[] board = Game.Board();
		Assert.Equal("0.0 0.1 1.0 1.1", string.Join(" ", string.Join(" ", board).Split(' ').OrderBy(tile => tile)));
		Assert.NotEqual(new string[] { "0.0 0.1", "1.0 1.1" }, board);
		// Reading material gives the piece its own copy of the shared material, which keeps the
		// texture.
		Assert.Equal("Photos/stage0_level0", Game.Find<Piece>().renderer.material.mainTexture.name);
	}

	[Fact]
	public void SwipeShiftsARowCountsTheMoveAndPlaysTheSlideWhenSoundIsOn()
	{
		Game game = new Game().ToMenu().IntoLevel(0, 0);
		string[] row = Game.Board()[0].Split(' ');
		// On a row two cells wide, a right swipe swaps its tiles.
		string screen = game.Do("swipe 0 0 right", "show");
		Assert.Equal(row[1] + " " + row[0], Game.Board()[0]);
		Assert.Contains("\"Moves: 1\"", screen);
		Assert.Contains("Slide", screen);
		// With sound off, the next swipe still counts but plays no Slide.
		GameEnvironment.EnableSound(false);
		screen = game.Do("swipe 1 1 up", "show");
		Assert.Contains("\"Moves: 2\"", screen);
		Assert.DoesNotContain("Slide", screen);
	}

	[Fact]
	public void TimerStopsOnPauseAndRestartsFromZero()
	{
		Game game = new Game().ToMenu().IntoLevel(0, 0);
		TimeController time = Game.Find<TimeController>();
		game.Do("wait 2");
		float played = time.GetTotalTime();
		Assert.True(played > 2);
		// Over 2 s of pause the timer gains under 0.1 s; escape resumes it, and Restart drops it
		// below 0.6 s.
		game.Do("tap Pause", "wait 2");
		Assert.True(time.GetTotalTime() - played < 0.1f);
		game.Do("key escape", "wait 1");
		Assert.True(time.GetTotalTime() - played > 1);
		game.Do("tap Pause", "tap Restart");
		Assert.True(time.GetTotalTime() < 0.6f);
	}

	[Fact]
	public void SolvingGivesStarsUnlocksNextLevelThenNextStage()
	{
		Game game = new Game().ToMenu().IntoLevel(0, 0);
		// The fewest-move solution scores 3 stars, unlocks level 1 and leaves Next undimmed; the
		// shown title counts from 1.
		game.Solve();
		string screen = game.Do("wait 1", "show");
		Assert.Contains("\"Level 1\"", screen);
		Assert.Equal(3, Game.Count(screen, "Star.Gold"));
		Assert.Equal(3, GameEnvironment.GetLevelStars(0, 0));
		Assert.False(GameEnvironment.IsLevelLocked(0, 1));
		Assert.DoesNotContain("dimmed", screen);
		game.Do("tap Next", "wait 1");
		game.Solve();
		screen = game.Do("wait 1", "show");
		Assert.Contains("\"Level 2\"", screen);
		// Level 1 is stage 0's last level, so Next is dimmed and tapping it stays on this screen,
		// while stage 1 is now unlocked.
		Assert.Contains("dimmed", screen.Split('\n').First(line => line.Contains("button Next")));
		Assert.False(GameEnvironment.IsStageLocked(1));
		game.Do("tap Next");
		Assert.Contains("\"Level 2\"", game.Screen());
	}

	[Fact]
	public void LevelCompleteRestartsTheSameLayoutLoadsNextAndGoesBackToTheMenu()
	{
		Game game = new Game().ToMenu().IntoLevel(0, 0);
		string[] start = Game.Board();
		game.Solve();
		// Restart brings back the exact starting layout, with the move count at 0.
		game.Do("wait 1", "tap Restart", "wait 1");
		Assert.Equal(start, Game.Board());
		Assert.Contains("\"Moves: 0\"", game.Screen());
		game.Solve();
		game.Do("wait 1", "tap Next", "wait 1");
		Assert.Equal(3, Game.Board().Length);
		game.Solve();
		game.Do("wait 1", "tap MainMenu", "wait 2");
		Assert.Equal("scene_mainmenu", Application.loadedLevelName);
		Assert.Contains("button 1 ", game.Screen());
		game.IntoLevel(1, 0).Solve();
		game.Do("wait 1", "tap MainMenu", "wait 2");
		// After solving stage 1's level 0, the menu is expected to show level 1's Play button.
		Assert.Contains("button 1/Play", game.Screen());
	}

	[Fact]
	public void PauseMenuOpensAndClosesByButtonOrEscapeAndLeadsToTheMenu()
	{
		Game game = new Game().ToMenu().IntoLevel(0, 0);
		Assert.Contains("\"Pause\"", game.Do("tap Pause", "show"));
		Assert.DoesNotContain("\"Pause\"", game.Do("tap Resume", "show"));
		Assert.Contains("\"Pause\"", game.Do("key escape", "show"));
		Assert.DoesNotContain("\"Pause\"", game.Do("key escape", "show"));
		game.Do("tap Pause", "tap MainMenu", "wait 1.5");
		Assert.Equal("scene_mainmenu", Application.loadedLevelName);
	}

	[Fact]
	public void PreviewShowsAndHidesThePhoto()
	{
		Game game = new Game().ToMenu().IntoLevel(0, 0);
		Assert.Contains("texture Photos/stage0_level0", game.Do("tap Button_Preview", "show"));
		// The preview button toggles the photo on and off, and escape also hides it.
		Assert.DoesNotContain("texture Photos/stage0_level0", game.Do("tap Button_Preview", "show"));
		game.Do("tap Button_Preview");
		Assert.DoesNotContain("texture Photos/stage0_level0", game.Do("key escape", "show"));
	}

	[Fact]
	public void SoundAndMusicTogglesMuteAndStartAsTheFlagsHold()
	{
		Game game = new Game().ToMenu();
		// Muting in the menu carries into gameplay: both toggles read off and the gameplay music
		// starts muted.
		Assert.Contains("Music.Menu (muted)", game.Do("tap Music", "show"));
		Assert.Contains("Click (muted)", game.Do("tap Sound", "show"));
		game.IntoLevel(0, 0);
		string screen = game.Do("tap Pause", "show");
		Assert.Contains("toggle Sound off", screen);
		Assert.Contains("toggle Music off", screen);
		Assert.Contains("Music.Gameplay (muted)", screen);
		Assert.Contains("Click (muted)", screen);
		Assert.DoesNotContain("Music.Gameplay (muted)", game.Do("tap Music", "show"));
	}

	[Fact]
	public void GameApplicationLoadsAtOnceOrThroughLoadingAfterItsWait()
	{
		Game game = new Game().ToMenu();
		// Through Loading, the menu still shows at 0.3 s with the loading label and gameplay is
		// loaded by 0.6 s; without Loading, one 0.02 s step is enough.
		new GameObject("App").AddComponent<GameApplication>().LoadLevel("scene_gameplay", Game.Find<Loading>());
		Assert.Contains("\"Loading\"", game.Do("wait 0.3", "show"));
		Assert.Equal("scene_mainmenu", Application.loadedLevelName);
		game.Do("wait 0.3");
		Assert.Equal("scene_gameplay", Application.loadedLevelName);
		new GameObject("App").AddComponent<GameApplication>().LoadLevel("scene_mainmenu", null);
		game.Do("wait 0.02");
		Assert.Equal("scene_mainmenu", Application.loadedLevelName);
	}

	[Fact]
	public void ProgressIsSavedAndReadBackOnTheNextLaunch()
	{
		Game game = new Game().ToMenu().IntoLevel(0, 0);
		game.Solve();
		game.Do("wait 1", "tap MainMenu", "wait 2");
		// A second launch on the same folder shows the three gold stars and both levels' Play
		// buttons.
		string screen = new Game(1, game.folder).ToMenu().Do("tap 0", "show");
		Assert.Equal(3, Game.Count(screen, "Star.Gold"));
		Assert.Equal(2, Game.Count(screen, "/Play"));
	}

	[Fact]
	public void BackgroundFillsTheScreenAndBoardTakesTheCameraAspect()
	{
		new Game().ToMenu().IntoLevel(0, 0);
		// The background inset is centered on the 800 by 480 screen, and the board's x scale
		// equals its aspect, 800/480, about 1.667.
		Assert.Equal(new Rect(-400, -240, 800, 480), Game.Find<GUITexture>().pixelInset);
		Assert.Equal(800f / 480, Game.Find<MatrixGame>().transform.localScale.x, 3);
	}
}
