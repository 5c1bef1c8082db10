/*
 * The stage time as a 32-point white text label at (0, 510), near the top edge of the 544-high
 * view.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;
namespace AuraBurst
{
    public class TimeLabel : Node
    {
		public Label Time_Label;
        public TimeLabel()
        {	
        }
		public void Initialize()
		{
			// The score text set here shows only until the first update replaces it.
			Time_Label = new Label() { Text = Game.Instance.Score.ToString("D") };
			var font = new Font("/Application/resource/QuartzMS.TTF", 32, FontStyle.Regular);
            var fontmap = new FontMap(font, 512);
            Time_Label.FontMap = fontmap;
			Time_Label.Position = new Vector2(0, 510);
			Time_Label.Color = Colors.White;
			Time_Label.HeightScale = 1f;
			AddChild(Time_Label);
		}
		public void update()
		{
			// Rewritten on every call, so it shows "TIME:" followed by the stage's StageTime.
			Time_Label.Text = "TIME:"+Game.Instance._Stage.StageTime;
		}
    }
}
