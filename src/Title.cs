/*
 * The title screen. Initialize sets a 960-by-544 camera and layers the title image, the decision
 * image, a top-right image and two translucent side images. It also adds a high-score display that
 * is filled once. Each update call reads pad 0 directly: R stops all music and starts the game,
 * and L opens the instructions screen.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

namespace AuraBurst
{
    public class Title : Node
    {
        public Camera2D Scene_Camera;
		//サイズ
		public Vector2 ScreenSize;
		public SpriteTile TitleSprite;	
		public SpriteTile TitleNameSprite;
		public SpriteTile TitleLeftSprite;
		public SpriteTile TitleRightSprite;
		public SpriteTile RengokuSprite;
		public HighScoreLabel score;
		public bool spriteflag;
        public Title()
        {
        }
		public void Initialize()
		{
			// カメラ
			Scene_Camera = Game.Instance.Title.Camera as Camera2D;

			//画面サイズ取得
			ScreenSize = new Vector2(960, 544);
			//カメラのビューポートをゲーム画面サイズに設定
			Scene_Camera.SetViewFromWidthAndCenter(ScreenSize.X, ScreenSize / 2.0f);


			//タイトル画面のスプライトのをロード
			TitleSprite = Support.TiledSpriteFromFile("/Application/resource/title.png", 1 ,1);
			AddChild(TitleSprite);

			//名前を入れるスプライトをロード
			TitleNameSprite = Support.TiledSpriteFromFile("/Application/resource/decision.png", 1 ,1);
			TitleNameSprite.Position = new Vector2(280 , 450);
			AddChild(TitleNameSprite);

			//右上のスプライトをロード
			RengokuSprite = Support.TiledSpriteFromFile("/Application/resource/rengoku2.jpg", 1 ,1);
			RengokuSprite.Position = new Vector2(760 , 0);
			AddChild(RengokuSprite);

			//タイトル画面の左右の色が輝くスプライトをロード
			TitleLeftSprite = Support.TiledSpriteFromFile("/Application/resource/title_left.png", 1 ,1);
			TitleLeftSprite.Position = new Vector2(150 , 90);
			// An alpha of 0.7 lets the side images show through slightly, and the right one uses
			// the same setting.
			TitleLeftSprite.Color = new Vector4(1.0f , 1.0f , 1.0f , 0.7f);
			AddChild(TitleLeftSprite);

			TitleRightSprite = Support.TiledSpriteFromFile("/Application/resource/title_right.png", 1 ,1);
			TitleRightSprite.Position = new Vector2(620 , 90);
			TitleRightSprite.Color = new Vector4(1.0f , 1.0f , 1.0f , 0.7f);
			AddChild(TitleRightSprite);

			//ハイスコア
			score = new HighScoreLabel();
			score.Initialize();
			AddChild(score);
			// The high score is read only here, since update below never refreshes it.
			score.update();

			spriteflag = true;
		}
		public void update()
		{
			// Unlike HowTo, the pad is polled here directly instead of using the game's shared pad
			// data.
			GamePadData gamePadData = GamePad.GetData(0); 
			//Rボタンでスタート
			if ((gamePadData.ButtonsDown & GamePadButtons.R) != 0 )
			{
				//各音楽の停止
				Support.MusicSystem.Instance.StopAll();
				Game.Instance.StartGame();
			}
			//Lボタンで操作説明シーンに移行
			else if ((gamePadData.ButtonsDown & GamePadButtons.L) != 0 )
			{
				Game.Instance.StartHowTo();
			}
			
		}
    }
}
