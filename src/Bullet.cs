/*
 * Moves a colored shot in a straight line on each update and marks it dead once it leaves the
 * screen. Initialize must run before update, because it creates the sprite that update and Cleanup
 * move. Player and enemy code build bullets this way, then add each one to the stage's child list
 * and to BulletList, which is where Remove detaches it.
 */
using System;
using System.Collections.Generic;
using Sce.PlayStation.Core;
using Sce.PlayStation.HighLevel.GameEngine2D;

namespace AuraBurst
{
    public class Bullet : Actor
    {
        /// <summary>
        /// 攻撃力
        /// </summary>
        public float POWER { get { return Power; } set { Power = value; } }
        protected float speed = 3.0f;   //速さ
        protected float Power = 0.0f;   //攻撃力
        /// <summary>
        /// Holds radians after Initialize converts the degree argument. An angle of 0 moves along
        /// +Y, because update uses Sin for X and Cos for Y.
        /// </summary>
        protected float angle = 0;       //攻撃角度
        public Bullet()
        {

        }
        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="pos">初期位置</param>
        /// <param name="speed">速さ</param>
        /// <param name="angle">射出角度</param>
        /// <param name="id">キャラクタID</param>
        /// <param name="color">カラーデータ</param>
        /// <param name="power">攻撃力</param>
        public virtual void Initialize(Vector2 pos, float speed, float angle, ActorID id, ActorColor color, float power = 1)
        {
            //ステータスを有効にしておく
            Status = ActorStatus.Action;
            ID = id;
            Color = color;
            this.angle = FMath.Radians(angle);
            this.speed = speed;
            Power = power;
            //射出位置から登場させる
            _sprite = Support.TiledSpriteFromFile("/Application/resource/bullet_rgb.png", 3, 1);
            // Subtracting half the sprite size makes pos the bullet's center rather than its
            // corner.
            _sprite.Position = pos - (_sprite.CalcSizeInPixels() / 2.0f);
            // The hit radius is half the sprite width.
            Range = (_sprite.CalcSizeInPixels().X / 2.0f);  //当たり判定
            //色付与
            switch (Color)
            {
                // Red, Green and Blue pick tile 0, 1 and 2 of the sheet loaded as three tiles by
                // one. Any other color leaves SetType uncalled.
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
        /// 更新（たまの座標を変更する）
        /// </summary>
        public override void update()
        {
            // Example: an angle of 180 degrees at speed 4 gives (0, -4) per update, and 90 degrees
            // gives (speed, 0).
            Vector2 vecpos = new Vector2(FMath.Sin(angle) * speed, FMath.Cos(angle) * speed);
            _sprite.Position += vecpos; //位置を更新
            if (IsScreenOut())  //画面外で死亡
            {
                Status = ActorStatus.Death;
            }
        }
        /// <summary>
        /// 画面から消える時
        /// </summary>
        public override void Remove()
        {
            Game.Instance._Stage.BulletList.Remove(this);
            Game.Instance._Stage.RemoveChild(this, true);
        }
        /// <summary>
        /// 消える時
        /// </summary>
        public override void Cleanup()
        {
            // Parks the sprite far outside the play area instead of detaching it.
            _sprite.Position = new Vector2(100000.0f, 1000000.0f);
        }
    }
}
