/*
 * A background star that starts at a random x along the top edge. It falls at a random speed and
 * marks itself dead once it has left the camera's bottom edge. Remove takes it off the stage and
 * out of the stage's star list.
 */
using System;
using System.Collections.Generic;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;
namespace AuraBurst {
    public class Star : Actor
    {
		Vector2 speed;
        public Star()
        {
        }
		public void Initialize()
		{
			var random = new Random();
			//初期位置　画面の上のほうからランダムに
			Vector2 pos = new Vector2(random.Next(960) , 544);

			_sprite = Support.TiledSpriteFromFile("/Application/resource/star.png", 1 ,1);
			_sprite.Position = pos;
			// Each colour channel is 0.0 to 0.9 in steps of 0.1, and alpha is 0.7 to 0.9.
			_sprite.Color = new Sce.PlayStation.Core.Vector4(random.Next(10)/10.0f,random.Next(10)/10.0f,random.Next(10)/10.0f,random.Next(7,10)/10.0f);
			AddChild(_sprite);

			//アニメーション開始
			actorStatus = ActorStatus.Action;
			// Next(5, 40) / 10 gives a downward speed between 0.5 and 3.9 pixels per update.
			speed = new Vector2(0 ,-random.Next(5 , 40) / 10f);
		}
		public override void update()
		{
			//移動
			_sprite.Position += speed;
			// Death comes once Position.Y plus the sprite height is below the camera's lowest
			// visible Y.
			if (_sprite.Position.Y + _sprite.CalcSizeInPixels().Y < Game.Instance._Stage.Scene_Camera.CalcBounds().Min.Y)
			{
				actorStatus = ActorStatus.Death;
			}
		}
		public override void Remove()
		{
			Game.Instance._Stage.RemoveChild(this,true);
			Game.Instance._Stage.StarList.Remove(this);
		}
    }
}
