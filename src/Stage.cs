/*
 * Runs one play session as a state machine. In normal play it counts frames, ticks down a time
 * limit, spawns enemies and stars, updates every actor list and resolves colour-based collisions.
 * Collected experience switches it to a level-up menu that waits for L or R. When time runs out it
 * shows a time-up sprite and saves, then Start returns to the title. Initialize must run before
 * Update, because it creates the lists, player and labels that Update uses.
 */
using System;
using System.Collections.Generic;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.Core.Audio;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

namespace AuraBurst
{
	public class Stage : Node
	{
		public Camera2D Scene_Camera;
		protected Vector2 ScreenSize;
		/// <summary>
		/// Frame count of main play; spawn timing and the clock are derived from it, and it does
		/// not advance during the level-up menu.
		/// </summary>
		public int Counter;
		public Player player;
		public List<Bullet> BulletList;
		public List<Enemy> EnemyList;
		public List<ParticleEffects> ParticleList;
		public List<Star> StarList;

		public int exp;
		public int GoalExp;
		/// <summary>
		/// Remaining time, lowered by one every 60 main-play frames and by 10 on each hit.
		/// </summary>
		public int StageTime;

		public SpriteTile Lup;
		public SpriteTile Rup;
		public Score ScoreBoard;
		public TimeLabel TimeBoard;
		public LevelLabel LevelBoard;
		public ExpLabel ExpBoard;
		public SpriteTile _SpriteGameOver;
		

		public enum StageState
		{
			LVUP,
			TIMEOVER,
			GAME_MAIN,
		}

		public StageState _StageState;

		public Stage()
		{
		}


		/// <summary>
		/// LevelBoard is not created here; it only exists while the level-up menu is shown.
		/// </summary>
		public void Initialize(Scene _scene)
		{//ステージの初期化
			StageTime = 60;
			Counter = 0;
			Scene_Camera = _scene.Camera as Camera2D;
			ScreenSize = new Vector2(960.0f, 544.0f);
			// Centres the camera on (480, 272), so the view spans 0..960 by 0..544.
			Scene_Camera.SetViewFromWidthAndCenter(ScreenSize.X, ScreenSize / 2);
			exp = 0;
			GoalExp = 10;
			_StageState = StageState.GAME_MAIN;

			BulletList = new List<Bullet>();
			EnemyList = new List<Enemy>();
			ParticleList = new List<ParticleEffects>();
			StarList = new List<Star>();

			player = new Player();
			AddChild(player);

			ScoreBoard = new Score();
			ScoreBoard.Initialize();
			AddChild(ScoreBoard);

			TimeBoard = new TimeLabel();
			TimeBoard.Initialize();
			AddChild(TimeBoard);

			ExpBoard = new ExpLabel();
			ExpBoard.Initialize();
			AddChild(ExpBoard);
		}


		/// <summary>
		/// Score and experience labels refresh in every state; only main play advances the clock.
		/// </summary>
		public void Update()
		{//ステージの更新処理
			ScoreBoard.update();
			ExpBoard.update();

			if (_StageState == StageState.GAME_MAIN)
			{
				MainUpdate();
				TimeBoard.update();
			}
			else if (_StageState == StageState.LVUP)
			{//レベルアップ時の処理
				LvUp();
			}
			else if (_StageState == StageState.TIMEOVER)
			{//死亡時の処理
				// Start removes every child before returning to the title.
				if ((Game.Instance.gamePadData.ButtonsDown & GamePadButtons.Start) != 0)
				{
					base.RemoveAllChildren(true);
					Support.MusicSystem.Instance.StopAll();
					Game.Instance.StartTitle();
				}
			}
		}


		/// <summary>
		/// Only a's radius is used, so argument order matters; with centres 30 pixels apart and
		/// a.Range 40 the result is true.
		/// </summary>
		public bool IsCollision(Actor a , Actor b)
		{//アクター同士の当たり判定
			Vector2 v = a.Sprite.Position + a.Sprite.CalcSizeInPixels() / 2 - (b.Sprite.Position + b.Sprite.CalcSizeInPixels() / 2);
			if (FMath.Sqrt(v.X * v.X + v.Y * v.Y) < a.Range)
			{//当たり判定が当たっているなら
				return true;
			}
			return false;
		}


		/// <summary>
		/// Returns early on time-up, skipping the Counter increment.
		/// </summary>
		void MainUpdate()
		{//通常時のUpdate（タイムによる死亡試算）
			// Fires once per 60 frames, on counts 59, 119, 179 and so on; StageTime 60 reaches 0
			// after 60 such ticks and ends play on the next one.
			if (Counter % 60 == 59)
			{
				if (StageTime >= 1)
				{
					StageTime--;
					if (StageTime < 10)
					{
						Support.SoundSystem.Instance.Play("cartoon_anime_blink-001.wav");
					}
				}
				else if (StageTime <= 0)
				{//時間が0以下になったら
					_StageState = StageState.TIMEOVER;
					_SpriteGameOver = Support.TiledSpriteFromFile("/Application/resource/time_up.png", 1, 1);
					_SpriteGameOver.Scale = new Vector2(1, 1);
					_SpriteGameOver.Position = Scene_Camera.Center - (_SpriteGameOver.CalcSizeInPixels() / 2);
					AddChild(_SpriteGameOver);
					Game.Instance.SaveData();
					return;
				}
			}
			AddStar();//星エフェクトの追加
			StarUpdate();//星エフェクトのUpdate
			player.update();
			
			foreach(Bullet b in BulletList)
			{//バレット処理
				if (b.Status == Actor.ActorStatus.Action)
				{
					b.update();
					#region プレイヤー対エネミ―バレットの当たり判定
					if (b.ID == Actor.ActorID.EnemyBullet)
					{//プレイヤーとエネミーのバレットを相殺して被弾したときの処理
						if (player.PStatus == Player.PlayerStatus.Normal)
						{
							if (IsCollision(player, b))
							{
								// A same-coloured enemy bullet is absorbed harmlessly; a different
								// colour costs 10 time and makes the player Invisible, which
								// blocks further bullet and contact hits.
								if (player.Color != b.Color)
								{//プレイヤーのカラーとエネミーのバレットのカラーが違うと被弾
									player.PStatus = Player.PlayerStatus.Invisible;
									StageTime -= 10;
								}
								b.Remove();
								// The loop stops after the first bullet touching the player, so
								// later bullets skip their update this frame.
								break;
							}
						}
					}
				}
				#endregion
			}

			#region プレイヤーバレットとエネミーの当たり判定
			foreach (Bullet b in BulletList)
			{
				if (b.Status == Actor.ActorStatus.Action)
				{
					if (b.ID == Actor.ActorID.PlayerBullet)
					{//プレイヤーのバレットとエネミーの当たり判定処理
						foreach (Enemy e in EnemyList)
						{
							if (e.Status == Actor.ActorStatus.Action)
							{
								if (IsCollision(e, b))
								{
									// A same-coloured shot does no damage but is still spent.
									if (e.Color != b.Color)
									{
										e.Life -= b.POWER;
										if (e.Life <= 0)
										{
											// An enemy with EXP 2 gives 100 points and 2
											// experience.
											Game.Instance.Score += e.EXP*50;
											exp += e.EXP;
											ParticleEffects pe = new ParticleEffects();
											pe.Initialize(b.Sprite.Position, e.Color);
											AddChild(pe);
											ParticleList.Add(pe);
											Support.SoundSystem.Instance.Play("explosion.wav");
										}
									}
									b.Status = Actor.ActorStatus.Death;
								}
							}
						}
					}
				}
				else if (b.Status == Actor.ActorStatus.Death)
				{
					b.Remove();
					// Only the first dead bullet found is removed per frame; the same pattern
					// applies to enemies, particles and stars.
					break;
				}
			}
			#endregion

			foreach (Enemy e in EnemyList)
			{//エネミーの処理
				if (e.Status == Actor.ActorStatus.Action)
				{
					e.update();
					#region プレイヤー対敵の衝突判定
					// Contact costs 10 time unless the player is Invisible or shares the enemy's
					// colour.
					if (player.PStatus != Player.PlayerStatus.Invisible)
					{//プレイヤーと敵の衝突判定
						if (player.Color != e.Color)
						{
							if (IsCollision(player, e))
							{
								StageTime -= 10;
								player.PStatus = Player.PlayerStatus.Invisible;
							}
						}
					}
					#endregion
				}
				else if (e.Status == Actor.ActorStatus.Death)
				{
					e.Remove();
					break;
				}
			}
			foreach (ParticleEffects p in ParticleList)
			{//パーティクル（爆発エフェクト）の処理
				if (p.Status == Actor.ActorStatus.Action)
				{
					p.update();
				}
				else if (p.Status == Actor.ActorStatus.Death)
				{
					p.Remove();
					break;
				}
			}

			SpawnEnemy();//敵の出現

			// Shows the level-up menu: the left image offers time, the right one a level or, at
			// level 8, its maxed version.
			if (ExpCheck())
			{//経験値がある一定まで貯まったらレベルアップ処理
				_StageState = StageState.LVUP;
				LevelBoard = new LevelLabel();
				LevelBoard.Initialize();
				AddChild(LevelBoard);

				Lup = Support.TiledSpriteFromFile("/Application/resource/lup.png", 1, 1);
				Lup.Position = new Vector2(200,100);
				AddChild(Lup);

				if (player.Level < 8)
				{
					Rup = Support.TiledSpriteFromFile("/Application/resource/rup.png", 1, 1);
				}
				else if (player.Level == 8)
				{
					Rup = Support.TiledSpriteFromFile("/Application/resource/r_max.png", 1, 1);
				}
				Rup.Position = new Vector2(600, 100);
				AddChild(Rup);
			}

			Counter++;
		}

		/// <summary>
		/// Both choices reset experience and raise GoalExp by 15, so the goals run 10, 25, 40 and
		/// so on.
		/// </summary>
		void LvUp()
		{
			if ((Game.Instance.gamePadData.ButtonsDown & GamePadButtons.L) != 0)
			{
				StageTime += 20;
				exp = 0;
				GoalExp += 15;
				_StageState = StageState.GAME_MAIN;
				LevelBoard.Dispose();
				RemoveChild(LevelBoard,true);
				RemoveChild(Lup,true);
				RemoveChild(Rup,true);
			}
			else if ((Game.Instance.gamePadData.ButtonsDown & GamePadButtons.R) != 0)
			{
				// At level 8 the R choice gives 20 time instead of a level.
				if (player.Level < 8)
				{
					player.Level += 1;
				}
				else
				{
					StageTime += 20;
				}
				exp = 0;
				GoalExp += 15;
				_StageState = StageState.GAME_MAIN;
				LevelBoard.Dispose();
				RemoveChild(LevelBoard, true);
				RemoveChild(Lup, true);
				RemoveChild(Rup, true);
			}
		}

		private bool ExpCheck()
		{//EXPがゴールになってるかどうか？
			if (exp >= GoalExp)
			{
				return true;
			}
			return false;
		}

		private void SpawnEnemy() 
		{//敵のスポーン処理
			int life = 1;
			float speed = 1;
			Actor.ActorColor col = Actor.ActorColor.Red;
			// Random.Next is non-negative, so the remainder is 0..9: red 4 in 10, green 4 in 10,
			// blue 2 in 10.
			switch (Game.Instance.Random.Next() % 10)
			{//色の選択
				case 0:
				case 1:
				case 2:	
				case 6:
					col = Actor.ActorColor.Red;
					break;
				case 3:
				case 4:
				case 5:
				case 7:
					col = Actor.ActorColor.Green;
					break;
				case 8:
				case 9:
					col = Actor.ActorColor.Blue;
					break;
			}
			// No enemies spawn in the first 101 frames.
			if (Counter > 100)
			{//通常の敵（玉撃ってくる）の処理
				// One enemy every 30 frames, with life and speed rising by Counter tier; for
				// example Counter 1500 gives life 3 and speed 1.5.
				if (Counter%30 == 0)
				{
					if (Counter < 600)
					{//スピードをカウンター依存で設置
						life = 1;
						speed = 1f;
					}
					else if (Counter >= 600 && Counter < 1500)
					{
						life = 2;
						speed = 1f;
					}
					else if (Counter >= 1500 && Counter < 2400)
					{
						life = 3;
						speed = 1.5f;
					}
					else if (Counter >= 2400 && Counter < 3600)
					{
						life = 4;
						speed = 3f;
					}
					else if (Counter >= 3600 && Counter < 7200)
					{
						life = 5;
						speed = 3f;
					}
					else if (Counter >= 7200)
					{
						life = 10;
						speed = 5f;
					}
					// From frame 1800 the regular spawn becomes EnemyCircle instead of Enemy.
					if (Counter < 1800)
					{//エネミーの処理（敵が出現してくる処理）
						//通常のエネミーのスポーン処理
						Enemy e = new Enemy();
						// Spawns at a random x in 0..959 on the top edge, y 544.
						e.Initialize(new Vector2(Game.Instance.Random.Next(960), 544), -3, 0, speed, col, life, 40);
						AddChild(e);
						EnemyList.Add(e);
					}
					else
					{//エネミーサークルのスポーン処理
						EnemyCircle e = new EnemyCircle();
						e.Initialize(new Vector2(Game.Instance.Random.Next(960), 544), -3, 0, speed, col, life, 40);
						AddChild(e);
						EnemyList.Add(e);
					}
					
				}
				// Counts 1199 and 2399 leave remainder 29 modulo 30, so the tier block never runs
				// on these ticks. Homing enemies therefore get speed 1.2 and life 1, and the
				// spiral gets speed 1.5 and life 2.
				if (Counter % 1200 == 1199)
				{//ホーミングエネミーのスポーン処理
					EnemyHoming eh = new EnemyHoming();
					eh.Initialize(new Vector2(Game.Instance.Random.Next(960), 544), -3, 0, speed * 1.2f, col, life, 0);
					AddChild(eh);
					EnemyList.Add(eh);
					eh = new EnemyHoming();
					eh.Initialize(new Vector2(Game.Instance.Random.Next(960), 544), -3, 0, speed * 1.2f, col, life, 0);
					AddChild(eh);
					EnemyList.Add(eh);
				}
				if (Counter % 2400 == 2399)
				{//エネミースパイラルのスポーン処理（敵が渦巻きながらランダムに玉撃ってくる）
					EnemySpiral eh = new EnemySpiral();
					// Spiral enemies always spawn at the top centre.
					eh.Initialize(new Vector2(480, 544), -3, 0, speed*1.5f, col, life * 2, 0);
					AddChild(eh);
					EnemyList.Add(eh);
				}
			}
		}

		void AddStar()
		{//星エフェクトの処理
			// Frames divisible by 60 pass both checks and add two stars.
			if (Counter % 30 == 0)
			{
				Star s = new Star();
				s.Initialize();
				AddChild(s);
				StarList.Add(s);
			}
			if (Counter % 20 == 0)
			{
				Star s = new Star();
				s.Initialize();
				AddChild(s);
				StarList.Add(s);
			}
		}

		void StarUpdate()
		{//星の更新
			foreach(Star s in StarList)
			{
				if (s.Status == Actor.ActorStatus.Action)
				{
					s.update();
				}
				else if (s.Status == Actor.ActorStatus.Death)
				{
					s.Remove();
					break;
				}
			}
		}

	}

}
