/*
 * Holds the shared game state and switches between the title, instructions and stage screens. Each
 * Start method builds a new screen node, makes it the only child of its reusable Scene through
 * Show, and hands that scene to the director. Update reads the gamepad once per frame and runs
 * only the screen whose scene is current.
 */
using System;
using System.IO;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.HighLevel.GameEngine2D;

namespace AuraBurst
{
	public class Game
	{
		public static readonly Game Instance = new Game();
		//ハイスコアの保存先
		const string SaveFile = "/Documents/highscore.txt";

		public Stage _Stage;
		public GamePadData gamePadData;
		public int Score;
		public int HighScore;
		public Random Random = new Random();

		public Scene Title = new Scene();
		public Scene HowToScene = new Scene();
		public Scene StageScene = new Scene();
		Title title;
		HowTo howTo;

		public void Initialize()
		{//セーブデータを読んでタイトルへ
			// A missing file gives 0, while text that is not an integer makes int.Parse throw.
			HighScore = File.Exists(SaveFile) ? int.Parse(File.ReadAllText(SaveFile)) : 0;
			StartTitle();
		}

		public void Update()
		{//表示中のシーンだけ更新
			gamePadData = GamePad.GetData(0);
			Scene scene = Director.Instance.CurrentScene;
			if (scene == Title)
			{
				title.update();
			}
			else if (scene == HowToScene)
			{
				howTo.update();
			}
			else
			{
				// Any other current scene is treated as the stage, so StartGame must have set
				// _Stage first.
				_Stage.Update();
			}
		}

		public void StartTitle()
		{
			title = new Title();
			title.Initialize();
			Show(Title, title);
		}

		public void StartHowTo()
		{
			howTo = new HowTo();
			howTo.Initialize();
			Show(HowToScene, howTo);
		}

		public void StartGame()
		{
			Score = 0;
			_Stage = new Stage();
			_Stage.Initialize(StageScene);
			Show(StageScene, _Stage);
		}

		void Show(Scene scene, Node node)
		{//シーンの中身を入れ替えて表示
			scene.RemoveAllChildren(true);
			scene.AddChild(node);
			Director.Instance.ReplaceScene(scene);
		}

		public void SaveData()
		{//ハイスコアの保存
			if (Score > HighScore)
			{
				HighScore = Score;
			}
			File.WriteAllText(SaveFile, HighScore.ToString());
		}
	}
}
