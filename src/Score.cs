/*
 * The current score as a 32-point white text label at (736, 0); Initialize must run before update.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;
namespace AuraBurst
{
    public class Score : Node
    {
		public Label ScoreLabel;
        public Score()
        {	
        }
		public void Initialize()
		{
			// The bare number set here lasts only until update adds the "Score:" prefix.
			ScoreLabel = new Label() { Text = Game.Instance.Score.ToString("D") };
			var font = new Font("/Application/resource/QuartzMS.TTF", 32, FontStyle.Regular);
            var fontmap = new FontMap(font, 512);

            ScoreLabel.FontMap = fontmap;
			ScoreLabel.Position = new Vector2(736, 0);
			ScoreLabel.Color = Colors.White;
			ScoreLabel.HeightScale = 1f;
			AddChild(ScoreLabel);
		}
		public void update()
		{
			// Rewritten on every call, for example a score of 150 shows "Score:150".
			ScoreLabel.Text = "Score:" + Game.Instance.Score.ToString();
		}
    }
}
