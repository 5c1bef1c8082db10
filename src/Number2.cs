/*
 * A digit sprite from an 11-tile sheet laid out in one column, placed the same way as Number.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;
namespace AuraBurst
{
    public class Number2: Number
    {
		public override void Initialize(Vector2 pos)
		{
			//タイルスプライトを作成
			_sprite = Support.TiledSpriteFromFile("/Application/resource/numbers2.png", 1, 11);
			//スプライトの位置を設定する
			_sprite.Position = pos + _sprite.CalcSizeInPixels() / 2.0f;
			//スプライトの２Dのタイルインデックスを設定する。
			SetType(0, 0);
			//RootNodeをはじめ、親ノードを指定することで子ノードとして表示される。
			AddChild(_sprite);
		}
    }
}
