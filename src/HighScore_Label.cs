/*
 * Shows the game's high score as a "high score" image followed by eight Number3 digit sprites.
 * Initialize must run before update, because update writes to the digit fields that Initialize
 * creates. Each update call splits the score into decimal digits and shows them most significant
 * first, padding with leading zeros.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;
namespace AuraBurst
{
    public class HighScoreLabel : Node
    {
		SpriteTile HighScore_sprite;
        /// <summary>
        /// Digits run from num1 (ten-millions) to num8 (ones).
        /// </summary>
        Number3 num1;
		Number3 num2;
		Number3 num3;
		Number3 num4;
		Number3 num5;
		Number3 num6;
		Number3 num7;
		Number3 num8;
        public HighScoreLabel()
        {	
        }
		public void Initialize()
		{
			// Digits sit 20 pixels apart, from x 230 to 370.
			num1 = new Number3();
			num1.Initialize(new Vector2(230, 0));
			AddChild(num1);

			num2 = new Number3();
			num2.Initialize(new Vector2(250, 0));
			AddChild(num2);

			num3 = new Number3();
			num3.Initialize(new Vector2(270, 0));
			AddChild(num3);

			num4 = new Number3();
			num4.Initialize(new Vector2(290, 0));
			AddChild(num4);

			num5 = new Number3();
			num5.Initialize(new Vector2(310, 0));
			AddChild(num5);

			num6 = new Number3();
			num6.Initialize(new Vector2(330, 0));
			AddChild(num6);

			num7 = new Number3();
			num7.Initialize(new Vector2(350, 0));
			AddChild(num7);


			num8 = new Number3();
			num8.Initialize(new Vector2(370, 0));
			AddChild(num8);



			//ハイスコア文の表示
			HighScore_sprite = Support.TiledSpriteFromFile("/Application/resource/high_score.png", 1 , 1);
			HighScore_sprite.Position = new Vector2(0, 0);
			AddChild(HighScore_sprite);
			


		}
		public void update()
		{
			// Each digit is the score divided by its place value, mod 10. For example, 12345 gives
			// 0,0,0,1,2,3,4,5. Scores of 100,000,000 or more show only their lowest eight digits.
			num1.SetType(0, (Game.Instance.HighScore/10000000)%10);
			num2.SetType(0, (Game.Instance.HighScore/1000000)%10);
			num3.SetType(0, (Game.Instance.HighScore/100000)%10);
			num4.SetType(0, (Game.Instance.HighScore/10000)%10);
			num5.SetType(0, (Game.Instance.HighScore/1000)%10);
			num6.SetType(0, (Game.Instance.HighScore/100)%10);
			num7.SetType(0, (Game.Instance.HighScore/10)%10);
			num8.SetType(0, (Game.Instance.HighScore/1)%10);
		}
		public override void Cleanup()
		{
			base.Cleanup();
		}
    }
}
