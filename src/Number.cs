/*
 * A digit sprite cut from an 11-by-1 tile sheet. SetType chooses the tile shown and remembers the
 * pair it was given. Subclasses override Initialize to load other sheets but share SetType.
 */
using System;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

namespace AuraBurst
{
   public class Number : Node
    {
        protected SpriteTile _sprite;
        public int Type;
		public int SubType;
        public Number()
        {
			
        }
		public SpriteTile Sprite
		{
			set { _sprite = value; }
			get { return _sprite;}
		}
		public virtual void Initialize(Vector2 pos)
		{
			//タイルスプライトを作成
			_sprite = Support.TiledSpriteFromFile("/Application/resource/numbers.png", 11, 1);
			//スプライトの位置を設定する
			_sprite.Position = pos + _sprite.CalcSizeInPixels() / 2.0f;
			//スプライトの２Dのタイルインデックスを設定する。
			SetType(0, 0);
			//RootNodeをはじめ、親ノードを指定することで子ノードとして表示される。
			AddChild(_sprite);
		}
		/// <summary>
		/// The second argument becomes the tile column and the first the row. On this 11-by-1
		/// sheet, type stays 0 and subtype picks one of 11 tiles.
		/// </summary>
		public void SetType(int type, int subtype)
		{
			Type = type; SubType = subtype;
			_sprite.TileIndex2D = new Vector2i(subtype, type);
		}
    }
}
