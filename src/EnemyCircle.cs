/*
 * Enemy variant that keeps the base drift but fires one bullet aimed at the player when counter
 * reaches 80. Its update never reads BulletCounter, so the bulletCounter argument has no effect on
 * when it fires.
 */
using System.Collections.Generic;
using Sce.PlayStation.Core;
using Sce.PlayStation.HighLevel.GameEngine2D;

namespace AuraBurst
{
    /// <summary>
    /// Circleクラス
    /// </summary>
    public class EnemyCircle : Enemy
    {
        public override void Initialize(Vector2 pos, float speed, float angle, float life, ActorColor color, int Exp = 1, int bulletCounter = 0)
        {
            base.Initialize(pos, speed, angle, life, color, Exp, bulletCounter);
        }
        public override void update()
        {
            //移動
            Vector2 VecPos = new Vector2(FMath.Sin(angle) * Speed, FMath.Cos(angle) * Speed);
            _sprite.Position += VecPos;
            // Firing comes before the death checks, so the shot still leaves if the enemy goes off
            // screen on tick 80.
            if (counter == 80) //80：敵から弾
            {
                AddBullet();
            }
            if (IsScreenOut())
            {
                Status = ActorStatus.Death;
            }
            if (life <= 0)
            {
                Status = ActorStatus.Death;
            }
			counter++;

        }

		//弾を設定（敵追尾）したバージョン
        /// <summary>
        /// 敵からプレーヤーに向かう弾
        /// </summary>
        public override void AddBullet()
        {
            Bullet bullet = new Bullet();
            float speed = 5.0f;
            // Atan2 takes the X difference first, which measures the angle from +Y and matches
            // Bullet's Sin-for-X, Cos-for-Y movement. A player straight below (dx 0, dy negative)
            // gives 180 degrees. Both differences use the sprites' Position values, not their
            // centers.
            float angle = FMath.Atan2
                (Game.Instance._Stage.player.Sprite.Position.X - _sprite.Position.X, 
                Game.Instance._Stage.player.Sprite.Position.Y - _sprite.Position.Y);
            // Converted to degrees because Bullet.Initialize converts its angle back to radians.
            angle = FMath.Degrees(angle);
            bullet.Initialize(_sprite.Position + _sprite.CalcSizeInPixels() / 2.0f, speed, angle, ActorID.EnemyBullet, Color, 1.0f);
            Game.Instance._Stage.AddChild(bullet);
            Game.Instance._Stage.BulletList.Add(bullet);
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
