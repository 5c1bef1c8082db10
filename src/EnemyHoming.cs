/*
 * A straight-flying enemy that fires three shots aimed at the player while its counter runs from
 * 80 to 120. It marks itself dead when it leaves the screen or its life drops to zero, and leaves
 * cleanup and removal to Enemy.
 */
using System.Collections.Generic;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;
namespace AuraBurst {
    public class EnemyHoming : Enemy {
		public override void Initialize(Vector2 pos , float speed , float angle ,float life , ActorColor color, int Exp = 1 , int bulletCounter = 0 ) {
			base.Initialize(pos , speed , angle ,life,  color , Exp , bulletCounter );

		}
		public override void update()
		{
			// Heading is measured from the Y axis, with sine driving X and cosine driving Y, so an
			// angle of 0 moves along +Y.
			Vector2 movespeed = new Vector2(FMath.Sin(this.angle) * this.Speed,  FMath.Cos(this.angle) * this.Speed );
			_sprite.Position += movespeed;
			// Only counter values 80, 100 and 120 pass, because the check runs before the
			// increment.
			if ( ((counter >= 80) && (counter <= 120) )&&  (counter % 20 == 0 ) ){
				AddBullet();
			}
			if (IsScreenOut() == true)
			{
				Status = ActorStatus.Death;
			}
			if (life <= 0){
				Status = ActorStatus.Death;
			}
			counter++;
		}
		public override void AddBullet()
		{
			Bullet bullet = new Bullet();
			//プレイヤーのポジション
			var player = Game.Instance._Stage.player.Sprite.Position;
			//自身のポジション
			var enemy = _sprite.Position;
			//プレイヤーと敵の位置関係を求める
			float angle = FMath.Atan2(player.X - enemy.X , player.Y - enemy.Y);
			//ラジアンから角度に変換
			angle = FMath.Degrees(angle);

			// Atan2 takes the X difference first, which matches the sine-for-X movement; a player
			// directly to the right gives 90 degrees. The shot starts half a sprite size from
			// Position and moves at speed 5.
			bullet.Initialize(this.Sprite.Position + this._sprite.CalcSizeInPixels() / 2.0f , 5, angle, ActorID.EnemyBullet , Color, 1f);
			Game.Instance._Stage.AddChild( bullet );
			Game.Instance._Stage.BulletList.Add ( bullet );
		}
		public override void Cleanup()
		{
			base.Cleanup();
		}
		public override void Remove()
		{
			base.Remove();
		}
    }
}
