/*
 * A one-shot particle burst that picks a sprite sheet by colour and steps through its 8-by-2
 * frames. It marks itself dead after 32 updates. Remove detaches it from the stage and from the
 * stage's particle list.
 */
using System;
using System.Collections.Generic;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;
namespace AuraBurst {
	public class ParticleEffects : Actor {
		public int counter;
        public ParticleEffects()
        {
        }
		public void Initialize(Vector2 pos ,ActorColor color)
		{
			// Red, Green and Blue each map to their own particle sheet.
			if (color == ActorColor.Red)
			{
				_sprite = Support.TiledSpriteFromFile("/Application/resource/particles2.png", 8 ,2);
			}else if (color == ActorColor.Green)
			{
				_sprite = Support.TiledSpriteFromFile("/Application/resource/particles1.png", 8 ,2);
			}else if (color == ActorColor.Blue)
			{
				_sprite = Support.TiledSpriteFromFile("/Application/resource/particles3.png", 8 ,2);
			}
			// Subtracting half the sprite size from pos shifts the sprite so that it centres on
			// pos.
			_sprite.Position = pos - _sprite.CalcSizeInPixels() / 2.0f;
			AddChild(_sprite);
			
			//アニメーション開始
			actorStatus = ActorStatus.Action;
			counter = 0;
		}
		public override void update()
		{
			// The counter is incremented before the switch, so the first update sees 1. Frames
			// change on even counts, one tile every two updates.
			counter++;
			switch (counter) {
			case 2:
				// The pairs go through (0,1)…(0,7) and then (1,0)…(1,7), fifteen steps across both
				// rows of the sheet.
				SetType(0 , 1);
				break;
			case 4:
				SetType(0 , 2);
				break;
			case 6:
				SetType(0 , 3);
				break;
			case 8:
				SetType(0 , 4);
				break;
			case 10:
				SetType(0 , 5);
				break;
			case 12:
				SetType(0 , 6);
				break;
			case 14:
				SetType(0 , 7);
				break;
			case 16:
				SetType(1 , 0);
				break;
			case 18:
				SetType(1 , 1);
				break;
			case 20:
				SetType(1 , 2);
				break;
			case 22:
				SetType(1 , 3);
				break;
			case 24:
				SetType(1 , 4);
				break;
			case 26:
				SetType(1 , 5);
				break;
			case 28:
				SetType(1 , 6);
				break;
			case 30:
				SetType(1,  7);
				break;
			case 32:
				// At 32 the frame after (1,7) is reached, and the actor is flagged dead.
				actorStatus = ActorStatus.Death;
				break;
			}
		}
		public override void Remove()
		{
			Game.Instance._Stage.RemoveChild(this,true);
			Game.Instance._Stage.ParticleList.Remove(this);
		}
		public override void Cleanup()
		{
			// Cleanup moves the sprite far off screen instead of detaching it.
			_sprite.Position = new Vector2(1000000 , 1000000000);
		}
    }
}
