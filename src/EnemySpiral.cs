/*
 * Enemy variant that follows a fixed timeline: it advances, pauses, fires a rotating stream,
 * pauses again, then backs out along its entry path. Each shot starts at BulletAngle and then
 * turns it a further 20 degrees, so consecutive bullets sweep around in a spiral.
 */
using System.Collections.Generic;
using Sce.PlayStation.Core;
using Sce.PlayStation.HighLevel.GameEngine2D;

namespace AuraBurst
{
    /// <summary>
    /// Spiralタイプ
    /// </summary>
    public class EnemySpiral : Enemy
    {
        public override void Initialize(Vector2 pos, float speed, float angle, float life, ActorColor color, int Exp = 1, int bulletCounter = 0)
        {
            base.Initialize(pos, speed, angle, life, color, Exp, bulletCounter);
            // The first shot leaves at 90 degrees, which is the +X direction.
            BulletAngle = 90;
        }
        /// <summary>
        /// Timeline by counter: 0–39 advance, 40–99 and 433–449 stand still, 100–432 fire, 450
        /// onward retreat. The death checks run in every phase.
        /// </summary>
        public override void update()
        {
            //移動
            if (counter < 40)   //40未満：前進
            {
                Vector2 VecPos = new Vector2(FMath.Sin(angle) * Speed, FMath.Cos(angle) * Speed);
                _sprite.Position += VecPos;
            }
            else if (counter >= 100 && counter <= 432)
            {
                // 100 is not a multiple of 8, so the first shot comes at 104 and the last at 432.
                // That makes 42 shots, the last at 90 + 41 × 20 = 910 degrees.
                if (counter % 8 == 0)   //100以上：弾
                {
                    AddBullet();
                }
            }
            else if (counter >= 450)    //450以上：後退
            {
                Vector2 VecPos = new Vector2(FMath.Sin(angle) * Speed, FMath.Cos(angle) * Speed);
                // Subtracting the same step reverses the entry direction.
                _sprite.Position -= VecPos;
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
        public override void AddBullet()
        {
            Bullet bullet = new Bullet();
            float speed = 3.0f;
            //撃つたびに20度ずつ弾の射出角度をずらす
            bullet.Initialize(_sprite.Position + _sprite.CalcSizeInPixels() / 2.0f, speed, BulletAngle, ActorID.EnemyBullet, Color, 1.0f);
            Game.Instance._Stage.AddChild(bullet);
            Game.Instance._Stage.BulletList.Add(bullet);
            // The angle is never wrapped, but Sin and Cos make 450 behave like 90.
            BulletAngle += 20;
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
