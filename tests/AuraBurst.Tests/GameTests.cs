/*
 * xUnit tests that drive the game headlessly and check its state through Game.Instance and
 * Director.Instance.CurrentScene. Each test gets a fresh fixture: it moves any saved high score
 * aside, initializes AppMain with a high score of 0, and runs one empty frame. Frames then
 * supplies scripted input, one line per frame. Helpers read the shown node, the player's centre
 * and the title digits. They also insert enemies and bullets into both the stage's children and
 * its tracking lists. Dispose puts the save file back as it was.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Xunit;

//Game はシングルトンなので並列実行しない
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AuraBurst.Tests
{
	public class GameTests : IDisposable
	{
		/// <summary>
		/// The same path that Director.Initialize makes sure exists.
		/// </summary>
		const string SaveFile = "/Documents/highscore.txt";
		/// <summary>
		/// Null when no save file existed before the test, which tells Dispose to delete rather
		/// than restore.
		/// </summary>
		readonly string saved;

		public GameTests()
		{//セーブデータを退避して、ハイスコア0で起動
			if (File.Exists(SaveFile))
			{
				saved = File.ReadAllText(SaveFile);
				File.Delete(SaveFile);
			}
			AppMain.Initialize();
			// One empty frame so every test starts from a title that has already been updated
			// once.
			Frames("");
		}

		public void Dispose()
		{
			if (saved == null)
			{
				File.Delete(SaveFile);
			}
			else
			{
				File.WriteAllText(SaveFile, saved);
			}
		}

		//一行が一フレーム: プログラムと同じく CheckEvents と Game の更新
		static void Frames(params string[] lines)
		{
			// The trailing newline terminates the last line as well, so an empty string still
			// counts as a whole frame; Frames("") runs exactly one frame.
			Console.SetIn(new StringReader(string.Join("\n", lines) + "\n"));
			foreach (string line in lines)
			{
				SystemEvents.CheckEvents();
				Game.Instance.Update();
			}
		}

		static void Idle(int frames)
		{
			Frames(Enumerable.Repeat("", frames).ToArray());
		}

		static Stage Stage
		{
			get { return Game.Instance._Stage; }
		}

		/// <summary>
		/// The visible content sits at index 0 of the current scene, so the stage or the title can
		/// be compared with or cast from it.
		/// </summary>
		static Node Shown
		{
			get { return Director.Instance.CurrentScene.Children[0]; }
		}

		static Vector2 PlayerCenter()
		{
			// Sprite position plus half its tile size, so it stays correct whichever tile is
			// shown.
			return Stage.player.Sprite.Position + Stage.player.Sprite.CalcSizeInPixels() / 2;
		}

		static int[] TitleDigits()
		{
			// Each Number3 shows one digit as its tile column, so 1234 reads back as { 0, 0, 0, 0,
			// 1, 2, 3, 4 }.
			return ((Title)Shown).score.Children.OfType<Number3>().Select(n => n.Sprite.TileIndex2D.X).ToArray();
		}

		static void AddEnemy(Enemy e)
		{//ステージの出現処理と同じく加える
			Stage.AddChild(e);
			Stage.EnemyList.Add(e);
		}

		static void AddBullet(Bullet b)
		{
			Stage.AddChild(b);
			Stage.BulletList.Add(b);
		}

		/// <summary>
		/// Counts only bullets still in the stage's list, so removed bullets no longer count.
		/// </summary>
		static int Count(Actor.ActorID id)
		{
			return Stage.BulletList.Count(b => b.ID == id);
		}

		[Fact]
		public void StartShowsTitleWithSavedHighScore()
		{
			File.WriteAllText(SaveFile, "12345678");
			AppMain.Initialize();
			Assert.Same(Game.Instance.Title, Director.Instance.CurrentScene);
			Assert.Equal(new[] { 1, 2, 3, 4, 5, 6, 7, 8 }, TitleDigits());
		}

		[Fact]
		public void HowToPagesTurnAndReturnToTitle()
		{
			// L on the title opens the Japanese page, R turns to English, and L turns back. A
			// further L leaves to the title. In the last sequence, R on the English page also
			// returns to the title.
			Frames("L");
			HowTo howTo = (HowTo)Shown;
			Assert.Contains(howTo._HowToSprite_Japanese, howTo.Children);
			Assert.DoesNotContain(howTo._HowToSprite_English, howTo.Children);
			Frames("", "R");
			Assert.Contains(howTo._HowToSprite_English, howTo.Children);
			Assert.DoesNotContain(howTo._HowToSprite_Japanese, howTo.Children);
			Frames("", "L");
			Assert.Contains(howTo._HowToSprite_Japanese, howTo.Children);
			Frames("", "L");
			Assert.IsType<Title>(Shown);
			Frames("", "L", "", "R", "", "R");
			Assert.IsType<Title>(Shown);
		}

		[Fact]
		public void RStartsPlay()
		{
			// The 99 shows that starting play resets the score rather than relying on it already
			// being 0.
			Game.Instance.Score = 99;
			Frames("R");
			Assert.Same(Stage, Shown);
			Assert.Equal(0, Game.Instance.Score);
			Assert.Equal(60, Stage.StageTime);
			Assert.Equal(0, Stage.exp);
			Assert.Equal(10, Stage.GoalExp);
			Assert.Equal(new Vector2(480, 40), PlayerCenter());
			Assert.Equal(Actor.ActorColor.Red, Stage.player.Color);
		}

		[Fact]
		public void StickMovesPlayerInsideScreen()
		{
			Frames("R", "AnalogLeftX=1 AnalogLeftY=-1");
			// One frame at full tilt moves 4 px on each axis, and a negative stick Y raises screen
			// Y: (480,40) becomes (484,44).
			Assert.Equal(new Vector2(484, 44), PlayerCenter());
			// Pushing further into this corner leaves the position unchanged.
			Stage.player.Sprite.Position = new Vector2(2, 478);
			Frames("AnalogLeftX=-1 AnalogLeftY=-1");
			Assert.Equal(new Vector2(2, 478), Stage.player.Sprite.Position);
		}

		[Fact]
		public void LAndRChangePlayerColour()
		{
			Frames("R");
			var seen = new List<Actor.ActorColor>();
			foreach (string button in new[] { "R", "R", "R", "L", "L", "L" })
			{
				// A released frame comes before each press, as in the other input tests; R steps
				// Red, Green, Blue and L steps back.
				Frames("", button);
				seen.Add(Stage.player.Color);
				Assert.Equal((int)Stage.player.Color, Stage.player.Sprite.TileIndex2D.X);
			}
			Assert.Equal(new[] { Actor.ActorColor.Green, Actor.ActorColor.Blue, Actor.ActorColor.Red,
				Actor.ActorColor.Blue, Actor.ActorColor.Green, Actor.ActorColor.Red }, seen);
		}

		[Fact]
		public void PlayerFiresInItsLevelsPattern()
		{
			Frames("R");
			// The first shot appears on the 15th frame of play and then climbs 6 px per frame.
			Idle(14);
			Assert.Equal(0, Count(Actor.ActorID.PlayerBullet));
			Idle(1);
			Bullet shot = Stage.BulletList.Single();
			Vector2 from = shot.Sprite.Position;
			Idle(1);
			Assert.Equal(from + new Vector2(0, 6), shot.Sprite.Position);
			// At level 6, ten more frames are expected to leave six player bullets in flight.
			Stage.player.Level = 6;
			Idle(10);
			Assert.Equal(6, Count(Actor.ActorID.PlayerBullet));
		}

		[Fact]
		public void StageSpawnsEnemiesOnSchedule()
		{
			Frames("R");
			Enemy e = new Enemy();
			e.Initialize(new Vector2(100, 500), -3, 0, 1, Actor.ActorColor.Red, 1, 40);
			AddEnemy(e);
			// This enemy's first bullet appears on the 41st frame after it is added.
			Idle(40);
			Assert.Equal(0, Count(Actor.ActorID.EnemyBullet));
			Idle(1);
			Assert.Equal(1, Count(Actor.ActorID.EnemyBullet));

			// 40 + 1 + 79 frames pass without a scheduled spawn, and the 121st adds one Enemy.
			// Setting Counter then jumps straight to the later homing, circle and spiral waves.
			Idle(79);
			Assert.Equal(new[] { e }, Stage.EnemyList);
			Idle(1);
			Assert.Equal(2, Stage.EnemyList.Count);
			Assert.IsType<Enemy>(Stage.EnemyList[1]);
			Stage.Counter = 1199;
			Idle(1);
			Assert.Equal(2, Stage.EnemyList.OfType<EnemyHoming>().Count());
			Stage.Counter = 1800;
			Idle(1);
			Assert.Single(Stage.EnemyList.OfType<EnemyCircle>());
			Stage.Counter = 2399;
			Idle(1);
			Assert.Single(Stage.EnemyList.OfType<EnemySpiral>());
		}

		[Fact]
		public void PlayerBulletsShootDownEnemiesOfOtherColour()
		{
			Frames("R");
			Enemy e = new Enemy();
			// The enemy is placed 80 px above the player with life 2, in a different colour from
			// the red player.
			e.Initialize(PlayerCenter() + new Vector2(0, 80), 0, 0, 2, Actor.ActorColor.Green, 3);
			AddEnemy(e);
			Idle(25);
			Assert.Equal(1, e.Life);
			Assert.Equal(0, Game.Instance.Score);
			Idle(15);
			// The second hit destroys it, giving 150 points, 3 exp and one particle.
			Assert.Equal(150, Game.Instance.Score);
			Assert.Equal(3, Stage.exp);
			Assert.Single(Stage.ParticleList);
			Assert.DoesNotContain(e, Stage.EnemyList);

			Enemy same = new Enemy();
			same.Initialize(PlayerCenter() + new Vector2(0, 80), 0, 0, 2, Actor.ActorColor.Red, 3);
			AddEnemy(same);
			// A same-coloured enemy takes no damage, and no player bullet is left in flight.
			Idle(15);
			Assert.Equal(2, same.Life);
			Assert.Equal(0, Count(Actor.ActorID.PlayerBullet));
		}

		[Fact]
		public void HitsOfOtherColourCostTimeAndGiveInvisibility()
		{
			Frames("R");
			Bullet own = new Bullet();
			// An enemy bullet of the player's own colour is absorbed without losing time or
			// changing status.
			own.Initialize(PlayerCenter(), 0, 0, Actor.ActorID.EnemyBullet, Actor.ActorColor.Red, 1);
			AddBullet(own);
			Idle(1);
			Assert.DoesNotContain(own, Stage.BulletList);
			Assert.Equal(60, Stage.StageTime);
			Assert.Equal(Player.PlayerStatus.Normal, Stage.player.PStatus);

			Bullet other = new Bullet();
			other.Initialize(PlayerCenter(), 0, 0, Actor.ActorID.EnemyBullet, Actor.ActorColor.Green, 1);
			AddBullet(other);
			Idle(1);
			// A hit of another colour costs 10 seconds (60 to 50) and starts invisibility. During
			// it the passing bullet costs nothing; only the clock takes 2 more seconds over the
			// 120 frames.
			Assert.Equal(50, Stage.StageTime);
			Bullet passing = new Bullet();
			passing.Initialize(PlayerCenter(), 6, 0, Actor.ActorID.EnemyBullet, Actor.ActorColor.Green, 1);
			AddBullet(passing);
			Idle(119);
			Assert.Equal(48, Stage.StageTime);
			Assert.Equal(Player.PlayerStatus.Invisible, Stage.player.PStatus);
			Idle(1);
			Assert.Equal(Player.PlayerStatus.Normal, Stage.player.PStatus);

			Enemy body = new Enemy();
			body.Initialize(PlayerCenter(), 0, 0, 10, Actor.ActorColor.Blue);
			AddEnemy(body);
			Idle(1);
			// Touching an enemy body also costs 10 seconds, and staying on it next frame costs
			// nothing more while invisible.
			Assert.Equal(38, Stage.StageTime);
			Assert.Equal(Player.PlayerStatus.Invisible, Stage.player.PStatus);
			Idle(1);
			Assert.Equal(38, Stage.StageTime);
		}

		[Fact]
		public void TimeRunsOutAndSavesHighScore()
		{
			Frames("R");
			// The clock drops one second every 60 frames.
			Idle(59);
			Assert.Equal(60, Stage.StageTime);
			Idle(1);
			Assert.Equal(59, Stage.StageTime);
			Stage.StageTime = 0;
			Game.Instance.Score = 700;
			Idle(60);
			Assert.Equal(Stage.StageState.TIMEOVER, Stage._StageState);
			Assert.Contains(Stage._SpriteGameOver, Stage.Children);
			Assert.Equal("700", File.ReadAllText(SaveFile));

			// Start returns to the title and R begins a new run. A lower score of 100 leaves the
			// saved 700 untouched.
			Frames("Start", "", "R");
			Stage.StageTime = 0;
			Game.Instance.Score = 100;
			Idle(60);
			Assert.Equal(Stage.StageState.TIMEOVER, Stage._StageState);
			Assert.Equal(700, Game.Instance.HighScore);
			Assert.Equal("700", File.ReadAllText(SaveFile));
		}

		[Fact]
		public void LevelUpPausesAndOffersTimeOrPower()
		{
			Frames("R");
			// Reaching GoalExp pauses play; Counter stays frozen until a choice is made.
			Stage.exp = 10;
			Idle(1);
			Assert.Equal(Stage.StageState.LVUP, Stage._StageState);
			int counter = Stage.Counter;
			Idle(5);
			Assert.Equal(counter, Stage.Counter);
			// L buys 20 seconds (60 to 80), resets exp and raises the goal from 10 to 25. R then
			// raises the level, and the goal goes to 40.
			Frames("L");
			Assert.Equal(Stage.StageState.GAME_MAIN, Stage._StageState);
			Assert.Equal(80, Stage.StageTime);
			Assert.Equal(0, Stage.exp);
			Assert.Equal(25, Stage.GoalExp);
			Assert.DoesNotContain(Stage.Lup, Stage.Children);

			Stage.exp = 25;
			Frames("", "R");
			Assert.Equal(2, Stage.player.Level);
			Assert.Equal(40, Stage.GoalExp);

			// At level 8, R leaves the level unchanged and adds 20 seconds instead (80 to 100).
			Stage.player.Level = 8;
			Stage.exp = 40;
			Frames("", "R");
			Assert.Equal(8, Stage.player.Level);
			Assert.Equal(100, Stage.StageTime);
		}

		[Fact]
		public void StartAfterTimeOverReturnsToTitleWithNewHighScore()
		{
			Frames("R");
			Game.Instance.Score = 1234;
			Stage.StageTime = 0;
			Idle(60);
			Frames("Start");
			Assert.Equal(new[] { 0, 0, 0, 0, 1, 2, 3, 4 }, TitleDigits());
			Game.Instance.HighScore = 0;
			// Re-initializing reloads the saved 1234 after the in-memory value was cleared.
			AppMain.Initialize();
			Assert.Equal(1234, Game.Instance.HighScore);
		}
	}
}
