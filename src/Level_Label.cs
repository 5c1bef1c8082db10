/*
 * A large yellow "Level UP" text label; Dispose releases its font map, so it requires Initialize
 * to have run first.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;
namespace AuraBurst
{
    public class LevelLabel : Node
    {
		public Label Level_Label;
        public LevelLabel()
        {
        }
		public void Initialize()
		{
			Level_Label = new Label() { Text = "Level UP" };
			var font = new Font("/Application/resource/QuartzMS.TTF", 96, FontStyle.Regular);
            var fontmap = new FontMap(font, 512);
            Level_Label.FontMap = fontmap;
			// The label sits at a fixed screen position of (280, 400).
			Level_Label.Position = new Vector2(280, 400);
			Level_Label.Color = Colors.Yellow;
			Level_Label.HeightScale = 1f;
			AddChild(Level_Label);
		}
		public void Dispose()
		{
			Level_Label.FontMap.Dispose();
		}
    }
}
