/*
 * Base enemy that drifts in a fixed direction, dies when it leaves the screen or runs out of life,
 * and can fire one straight shot at a chosen tick. Initialize sets the sprite, hit radius, color
 * tile and counters. Each update then moves the enemy, checks for death, calls AddBullet and
 * advances counter, in that order. Subclasses override update and AddBullet to change how the
 * enemy moves and fires. Remove detaches the enemy from the stage's child list and from EnemyList.
 */
using System;
using System.Collections.Generic;
using Sce.PlayStation.Core;
using Editor2D = Sce.PlayStation.HighLevel.GameEngine2D.Base;
using Runtime2D = Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D;


namespace AuraBurst
{
    /// <summary>
    /// ベースの敵人
    /// </summary>
    public class Enemy : Actor
    {
        /// <summary>
        /// Counts the update calls since Initialize. AddBullet and the subclass timelines compare
        /// against it.
        /// </summary>
        protected int counter;      //カウンタ
        protected float Speed;      //スピード 
        protected float angle;      //移動角度
        /// <summary>
        /// EnemySpiral uses this as its current firing angle in degrees.
        /// </summary>
        protected float BulletAngle;//弾角度
        /// <summary>
        /// 経験値
        /// </summary>
        public int EXP { get { return exp; } set { exp = value; } }
        protected int exp;          //経験値
        /// <summary>
        /// 体力
        /// </summary>
        public float Life { get { return life; } set { life = value; } }
        protected float life;       //体力
        /// <summary>
        /// The tick at which the single shot fires. A value of 0 disables firing.
        /// </summary>
        protected int BulletCounter;    //弾を撃つタイミング
        public Enemy()
        {
            // The default life of 1 lasts until Initialize replaces it.
            life = 1.0f;
            actorStatus = ActorStatus.Action;
        }
        /// <summary>
        /// イニシャライズ
        /// </summary>
        /// <param name="pos">出現初期位置</param>
        /// <param name="speed">スピード</param>
        /// <param name="angle">出現角度</param>
        /// <param name="life">体力</param>
        /// <param name="color">カラー情報</param>
        /// <param name="Exp">打破時に得られる経験値</param>
        /// <param name="bulletCounter">弾を打つタイミング：０は打たない</param>
        public virtual void Initialize(Vector2 pos, float speed, float angle, float life, ActorColor color, int Exp = 1, int bulletCounter = 0)
        {
            _sprite = Support.TiledSpriteFromFile("/Application/resource/enemy_rgb.png", 3, 1);
            // Subtracting half the size centers the sprite on pos.
            _sprite.Position = pos - (_sprite.CalcSizeInPixels() / 2.0f);
            Speed = speed;
            this.angle = FMath.Radians(angle);
            this.life = life;
            ID = ActorID.Enemy;
            Color = color;
            counter = 0;
            this.BulletCounter = bulletCounter;
            exp = Exp;
            Range = (_sprite.CalcSizeInPixels().X / 2.0f);
            //色付与
            switch (Color)
            {
                // Uses the same color-to-tile mapping as Bullet: Red 0, Green 1, Blue 2.
                case ActorColor.Red:
                    SetType(0, 0);
                    break;
                case ActorColor.Green:
                    SetType(0, 1);
                    break;
                case ActorColor.Blue:
                    SetType(0, 2);
                    break;
            }
            AddChild(_sprite);
        }
        /// <summary>
        /// 更新
        /// </summary>
        public override void update()
        {
            //移動
            Vector2 VecPos = new Vector2(FMath.Sin(angle) * Speed, FMath.Cos(angle) * Speed);
            _sprite.Position += VecPos;
            if (IsScreenOut())
            {
                Status = ActorStatus.Death;
            }
            // Life at 0 or below kills the enemy. The shot check below still runs on that same
            // update.
            if (life <= 0)
            {
                Status = ActorStatus.Death;
            }
            AddBullet();
            // Incremented after AddBullet, so the first update sees counter 0. With bulletCounter
            // 30, the shot leaves on the 31st update.
            counter++;
        }
        public override void Remove()
        {
            Game.Instance._Stage.RemoveChild(this, true);
            Game.Instance._Stage.EnemyList.Remove(this);
        }
        public override void Cleanup()
        {
            _sprite.Position = new Vector2(10000.0f, 10000.0f);
        }
        /// <summary>
        /// 弾を生成する
        /// </summary>
        public virtual void AddBullet()
        {
            // Fires only when counter equals BulletCounter, so each enemy fires at most once. A
            // negative value never matches.
            if (BulletCounter != 0)
            {
                //カウンタ打った時生成する
                if (counter == BulletCounter)
                {
                    Bullet bullet = new Bullet();
                    float speed = 4.0f;
                    // The shot spawns from the enemy's center. An angle of 180 sends it along -Y
                    // at 4 per update.
                    Vector2 pos = _sprite.Position + _sprite.CalcSizeInPixels() / 2.0f;
                    bullet.Initialize(pos, speed, 180.0f, ActorID.EnemyBullet, Color, 1.0f);
                    Game.Instance._Stage.AddChild(bullet);
                    Game.Instance._Stage.BulletList.Add(bullet);
                }
            }
        }
    }
}
