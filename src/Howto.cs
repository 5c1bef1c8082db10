/*
 * A two-page instructions screen, with a Japanese page and an English page over a background.
 * Initialize sets up the camera and shows the Japanese page. Each update call then reads the
 * shared game pad state. R moves forward, from page 1 to page 2 and from page 2 to the title. L
 * moves back, from page 2 to page 1 and from page 1 to the title.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;
namespace AuraBurst
{
    public class HowTo : Node
    {
		enum Page
		{
			/// <summary>
			/// Numbering starts at 1, and only page1 and page2 are used.
			/// </summary>
			page1 = 1,
			page2,
		}
		public Camera2D Scene_Camera;
		//サイズ
		public Vector2 ScreenSize;
		//ページ
        public SpriteTile _HowToSprite_Japanese;
		public SpriteTile _HowToSprite_English;
		//背景
		public SpriteTile BackSprite;
		Page page;
        public HowTo()
        {	
        }
		public void Initialize()
		{
			// カメラ
			Scene_Camera = Game.Instance.HowToScene.Camera as Camera2D;
			
			//画面サイズ取得
			ScreenSize = new Vector2(960, 544);
			//カメラのビューポートをゲーム画面サイズに設定
			Scene_Camera.SetViewFromWidthAndCenter(ScreenSize.X , ScreenSize / 2.0f);
			
			//背景のスプライトをロード
			BackSprite = Support.TiledSpriteFromFile("/Application/resource/back_ground.png", 1 ,1);
			AddChild(BackSprite);
			
			//操作説明の画像読み込み(日本語)
			_HowToSprite_Japanese = Support.TiledSpriteFromFile("/Application/resource/how_to_japanese.png" , 1 , 1);
			// Offsetting by half the image size places the Japanese page's corner at that half
			// size.
			_HowToSprite_Japanese.Position = _HowToSprite_Japanese.CalcSizeInPixels() / 2.0f;
			_HowToSprite_Japanese.Color = Colors.Green;
			AddChild(_HowToSprite_Japanese);
			//操作説明の画像読み込み(英語)
			_HowToSprite_English = Support.TiledSpriteFromFile("/Application/resource/how_to_english.png" , 1 , 1);
			// The English page is built here but only added to the scene when R switches to page
			// 2.
			_HowToSprite_English.Position = new Vector2(250 , 100);
			_HowToSprite_English.Color = Colors.Green;
			//ページ1でスタート
			page = Page.page1;
		}
		public void update()
		{
			//Lボタンでタイトルに戻る
			if ((Game.Instance.gamePadData.ButtonsDown & GamePadButtons.L) != 0 ){
				//ページ1のとき
				if (page == Page.page1){
					Game.Instance.StartTitle();
				}else{// page2のとき
					// Switching pages swaps which sprite is a child, so only one page is on screen
					// at a time.
					RemoveChild(_HowToSprite_English ,true);
					AddChild(_HowToSprite_Japanese);
					page = Page.page1;
				}
			}
			//Rボタンでページ2に移行
			else if ((Game.Instance.gamePadData.ButtonsDown & GamePadButtons.R) != 0 ){
				//page1のとき
				if (page == Page.page1){
					RemoveChild(_HowToSprite_Japanese ,true);
					AddChild(_HowToSprite_English);
					page = Page.page2;
				}else{ //page2のとき
					Game.Instance.StartTitle();
				}
			}	
		}
    }
}
