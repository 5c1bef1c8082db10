/*
 * A single text label for experience progress, read from the stage's exp and GoalExp values;
 * Initialize must run before update.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;
namespace AuraBurst
{
    public class ExpLabel : Node
    {
		public Label Exp_Label;
        public ExpLabel()
        {
        }
		public void Initialize()
		{
			// This goal-only text is shown only until the first update replaces it.
			Exp_Label = new Label() { Text = Game.Instance._Stage.GoalExp.ToString() };
			var font = new Font("/Application/resource/QuartzMS.TTF", 32, FontStyle.Regular);
            var fontmap = new FontMap(font, 512);
            Exp_Label.FontMap = fontmap;
			Exp_Label.Position = new Vector2(0, 0);
			Exp_Label.Color = Colors.White;
			Exp_Label.HeightScale = 1f;
			AddChild(Exp_Label);
		}
		public void update()
		{
			// Rebuilt on every call, for example exp 3 and goal 10 give "Exp:3/10".
			Exp_Label.Text ="Exp:"+Game.Instance._Stage.exp +"/"+ Game.Instance._Stage.GoalExp;
		}
    }
}
