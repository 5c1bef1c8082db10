/*
 * Player ship steered by the left stick, recolored with the L and R buttons, and firing automatic
 * volleys whose pattern depends on Level. Each update runs Move, ChangeColor and AddBullet, then
 * advances counter, which sets the firing rhythm. While PStatus is Invisible, update also blinks
 * the sprite and returns it to Normal after 120 updates. Bullets take the player's current Color
 * and BulletPower and go to the stage's child list and BulletList, the same as enemy shots.
 * Initialize resets color, level, power and both counters, and the constructor calls it with the
 * sprite centered at (480, 40).
 */
using System;
using Sce.PlayStation.Core;
using Editor2D = Sce.PlayStation.HighLevel.GameEngine2D.Base;
using Runtime2D = Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.HighLevel.GameEngine2D;

namespace AuraBurst
{
    /**
     * プレイヤー：レベル、ステータス持ってます
     */
    public class Player : Actor
    {
        /// <summary>
        /// Invisible is the blinking state timed by InvisibleCounter. No code in this class enters
        /// it, so it starts only through the PStatus setter.
        /// </summary>
        public enum PlayerStatus
        {
            Normal,
            Invisible
        }

        /// <summary>
        /// Only update reads this, to decide whether to run the blink timer.
        /// </summary>
        private PlayerStatus playerStatus;

        public PlayerStatus PStatus
        {
            get { return playerStatus; }
            set { playerStatus = value; }
        }
        #region Bullet

        /// <summary>
        /// Counts updates since Initialize. AddBullet fires whenever its remainder hits the value
        /// for the current level.
        /// </summary>
        private int counter = 0;
        /// <summary>
        /// Counts updates spent Invisible. It resets to 0 when Invisible ends or when Initialize
        /// runs.
        /// </summary>
        private int InvisibleCounter = 0;
        //攻撃力
        private float BulletPower = 1f;
        //攻撃レベル
        private int BulletLevel = 1;
        /// <summary>
        /// Not clamped. Values outside 1 to 8 make AddBullet fire nothing.
        /// </summary>
        public int Level
        {
            get { return BulletLevel; }
            set { BulletLevel = value;}
        }

        #endregion
        public Player()
        {
            // 960 / 2 = 480, and Initialize treats this point as the sprite's center.
            Initialize(new Vector2(960.0f / 2.0f, 40.0f));
        }
        /// <summary>
        /// イニシャライズ
        /// </summary>
        /// <param name="pos">初期ポジション</param>
        public override void Initialize(Vector2 pos)
        {
            // Each call loads a new sprite and attaches it.
            _sprite = Support.TiledSpriteFromFile("/Application/resource/player_rgb.png", 3, 1);
            _sprite.Position = pos - (_sprite.CalcSizeInPixels() / 2.0f);

            AddChild(_sprite);
            ID = ActorID.Player;
            Status = ActorStatus.Action;
            playerStatus = PlayerStatus.Normal;
            Color = ActorColor.Red;
            // The hit radius is a third of the width, tighter than the half-width used by bullets
            // and enemies.
            Range = (_sprite.CalcSizeInPixels().X / 3.0f);
            counter = 0;
            InvisibleCounter = 0;
            // Power returns to 1 here. Level 7 raises it to 1.5, and nothing else lowers it again.
            BulletPower = 1.0f;
            BulletLevel = 1;
        }
        /// <summary>
        /// 更新
        /// </summary>
        public override void update()
        {
            // AddBullet fires from the position Move just set and with the color ChangeColor just
            // chose.
            Move();
            ChangeColor();
            AddBullet();
            // AddBullet sees counter before this increment. At level 1 the first volley therefore
            // comes on the 15th update (counter 14).
            counter++;
            if (playerStatus == PlayerStatus.Invisible)
            {
                //点滅
                InvisibleCounter++;
                // Trace: at 10 the alpha drops to 0.2, at 20 it goes back to 1, and this repeats.
                // At 120 the alpha is restored to 1 before the state returns to Normal, giving six
                // dim-bright cycles and no lingering dim sprite.
                if (InvisibleCounter % 20 == 10)
                {
                    _sprite.Color = new Vector4(1.0f, 1.0f, 1.0f, 0.2f);
                }
                else if (InvisibleCounter % 20 == 0)
                {
                    _sprite.Color = new Vector4(1.0f, 1.0f, 1.0f, 1.0f);
                }

                if (InvisibleCounter == 120)
                {
                    playerStatus = PlayerStatus.Normal;
                    InvisibleCounter = 0;
                }
            }
        }
        #region Move

        private void Move()
        {
            // Reads pad 0 directly, while ChangeColor uses the game's stored gamePadData.
            GamePadData gamePadData = GamePad.GetData(0);
			float PadData_X = gamePadData.AnalogLeftX;
			float PadData_Y = gamePadData.AnalogLeftY;
 
			// Stick Y is negated, so the sprite's Y moves opposite to the stick's sign. At full
			// tilt each axis moves 4 pixels per update.
			_sprite.Position = new Vector2 (_sprite.Position.X + 4.0f * PadData_X, _sprite.Position.Y + 4.0f * -PadData_Y);

            // If the new left edge is at or below 0, or the right edge is at or past the camera
            // bounds' Max.X, the X step is undone. Example: X 0.5 with the stick at -1 becomes
            // -3.5 and returns to 0.5. The lower limit is 0 on both axes, not the camera's Min.
            if (_sprite.Position.X <= 0 || _sprite.Position.X + _sprite.CalcSizeInPixels().X >= Game.Instance._Stage.Scene_Camera.CalcBounds().Max.X)
            {
                _sprite.Position = new Vector2(_sprite.Position.X - 4.0f * PadData_X, _sprite.Position.Y);
            }
            if (_sprite.Position.Y <= 0 || _sprite.Position.Y + _sprite.CalcSizeInPixels().Y >= Game.Instance._Stage.Scene_Camera.CalcBounds().Max.Y)
            {
                // Adding 4 × PadData_Y cancels the earlier subtraction and restores only the
                // previous Y.
                _sprite.Position = new Vector2(_sprite.Position.X, _sprite.Position.Y + 4.0f * PadData_Y);
            }
        }
        #endregion
        #region ChangeColor

        private void ChangeColor()
        {
            GamePadData gamePadData = Game.Instance.gamePadData;
            // ButtonsDown flags buttons newly pressed this frame, so holding L changes the color
            // once. L is checked first, so pressing both buttons applies only the L step.
            if ((gamePadData.ButtonsDown & GamePadButtons.L) != 0)
            {
                // L steps Red → Blue → Green → Red. The tile indices stay 0 for Red, 1 for Green
                // and 2 for Blue, as in Bullet and Enemy.
                switch (Color)
                {
                    case ActorColor.Red:
                        Color = ActorColor.Blue;
                        SetType(0, 2);
                        break;
                    case ActorColor.Green:
                        Color = ActorColor.Red;
                        SetType(0, 0);
                        break;
                    case ActorColor.Blue:
                        Color = ActorColor.Green;
                        SetType(0, 1);
                        break;
                }
            }
            else if ((gamePadData.ButtonsDown & GamePadButtons.R) != 0)
            {
                // R steps the opposite way: Red → Green → Blue → Red.
                switch (Color)
                {
                    case ActorColor.Red:
                        Color = ActorColor.Green;
                        SetType(0, 1);
                        break;
                    case ActorColor.Green:
                        Color = ActorColor.Blue;
                        SetType(0, 2);
                        break;
                    case ActorColor.Blue:
                        Color = ActorColor.Red;
                        SetType(0, 0);
                        break;
                }
            }
        }
        #endregion
        #region AddBullet

        //レベルごとの弾発射
        private void AddBullet()
        {
            // Levels 1–5 fire every 15 updates, levels 6–7 every 10 and level 8 every 8. Each
            // volley spawns bullets at speed 6 from the sprite's center, some shifted 20 pixels to
            // the side.
            if (BulletLevel == 1)
            {
                if (counter % 15 == 14)
                {
                    float speed = 6.0f;
                    Bullet bullet = new Bullet();
                    // An angle of 0 sends the shot along +Y at 6 per update.
                    bullet.Initialize(_sprite.Position + _sprite.CalcSizeInPixels() / 2.0f, speed, 0, ActorID.PlayerBullet, Color, BulletPower);
                    Game.Instance._Stage.AddChild(bullet);
                    Game.Instance._Stage.BulletList.Add(bullet);
                }
            }
            else if (BulletLevel == 2)
            {
                if (counter % 15 == 14)
                {
                    float speed = 6.0f;
                    Bullet bullet = new Bullet();
                    Vector2 pos = _sprite.Position + _sprite.CalcSizeInPixels() / 2.0f;
                    // The right bullet spawns 20 pixels right at +20 degrees, and the left one
                    // mirrors it, so the pair spread apart. Each drifts about 2.05 pixels sideways
                    // and 5.64 along Y per update (6 × sin 20°, 6 × cos 20°).
                    bullet.Initialize(new Vector2(pos.X + 20, pos.Y), speed, 20.0f, ActorID.PlayerBullet, Color, BulletPower);
                    Game.Instance._Stage.AddChild(bullet);
                    Game.Instance._Stage.BulletList.Add(bullet);
                    bullet = new Bullet();
                    bullet.Initialize(new Vector2(pos.X - 20, pos.Y), speed, -20.0f, ActorID.PlayerBullet, Color, BulletPower);
                    Game.Instance._Stage.AddChild(bullet);
                    Game.Instance._Stage.BulletList.Add(bullet);
                }
            }
            else if (BulletLevel == 3)
            {
                if (counter % 15 == 14)
                {
                    float speed = 6.0f;
                    Bullet bullet = new Bullet();
                    Vector2 pos = _sprite.Position + _sprite.CalcSizeInPixels() / 2.0f;
                    // Level 3 adds a center shot at 0 degrees to the level 2 pair.
                    bullet.Initialize(new Vector2(pos.X, pos.Y), speed, 0.0f, ActorID.PlayerBullet, Color, BulletPower);
                    Game.Instance._Stage.AddChild(bullet);
                    Game.Instance._Stage.BulletList.Add(bullet);
                    bullet = new Bullet();
                    bullet.Initialize(new Vector2(pos.X - 20, pos.Y), speed, -20.0f, ActorID.PlayerBullet, Color, BulletPower);
                    Game.Instance._Stage.AddChild(bullet);
                    Game.Instance._Stage.BulletList.Add(bullet);
                    bullet = new Bullet();
                    bullet.Initialize(new Vector2(pos.X + 20, pos.Y), speed, 20.0f, ActorID.PlayerBullet, Color, BulletPower);
                    Game.Instance._Stage.AddChild(bullet);
                    Game.Instance._Stage.BulletList.Add(bullet);
                }
            }
            else if (BulletLevel == 4)
            {
                if (counter % 15 == 14)
                {
                    float speed = 6.0f;
                    Vector2 pos = _sprite.Position + _sprite.CalcSizeInPixels() / 2.0f;
                    Bullet bullet = new Bullet();
                    // Level 4 drops the center shot and fires four bullets at ±10 and ±30 degrees.
                    // Each bullet spawns on the side that matches the sign of its angle.
                    bullet.Initialize(new Vector2(pos.X - 20, pos.Y), speed, -10.0f, ActorID.PlayerBullet, Color, BulletPower);
                    Game.Instance._Stage.AddChild(bullet);
                    Game.Instance._Stage.BulletList.Add(bullet);
                    bullet = new Bullet();
                    bullet.Initialize(new Vector2(pos.X + 20, pos.Y), speed, 10.0f, ActorID.PlayerBullet, Color, BulletPower);
                    Game.Instance._Stage.AddChild(bullet);
                    Game.Instance._Stage.BulletList.Add(bullet);

                    bullet = new Bullet();
                    bullet.Initialize(new Vector2(pos.X - 20, pos.Y), speed, -30.0f, ActorID.PlayerBullet, Color, BulletPower);
                    Game.Instance._Stage.AddChild(bullet);
                    Game.Instance._Stage.BulletList.Add(bullet);
                    bullet = new Bullet();
                    bullet.Initialize(new Vector2(pos.X + 20, pos.Y), speed, 30.0f, ActorID.PlayerBullet, Color, BulletPower);
                    Game.Instance._Stage.AddChild(bullet);
                    Game.Instance._Stage.BulletList.Add(bullet);

                }
            }
            else if (BulletLevel == 5)
            {
                if (counter % 15 == 14)
                {
                    float speed = 6.0f;
                    Bullet bullet = new Bullet();
                    Vector2 pos = _sprite.Position + _sprite.CalcSizeInPixels() / 2.0f;
                    // Levels 5 to 8 share this five-shot spread: 0 degrees from the center, plus
                    // ±20 and ±40 degrees from 20 pixels to each side.
                    bullet.Initialize(new Vector2(pos.X, pos.Y), speed, 0.0f, ActorID.PlayerBullet, Color, BulletPower);
                    Game.Instance._Stage.AddChild(bullet);
                    Game.Instance._Stage.BulletList.Add(bullet);

                    bullet = new Bullet();
                    bullet.Initialize(new Vector2(pos.X - 20, pos.Y), speed, -20.0f, ActorID.PlayerBullet, Color, BulletPower);
                    Game.Instance._Stage.AddChild(bullet);
                    Game.Instance._Stage.BulletList.Add(bullet);
                    bullet = new Bullet();
                    bullet.Initialize(new Vector2(pos.X + 20, pos.Y), speed, 20.0f, ActorID.PlayerBullet, Color, BulletPower);
                    Game.Instance._Stage.AddChild(bullet);
                    Game.Instance._Stage.BulletList.Add(bullet);

                    bullet = new Bullet();
                    bullet.Initialize(new Vector2(pos.X + 20, pos.Y), speed, 40.0f, ActorID.PlayerBullet, Color, BulletPower);
                    Game.Instance._Stage.AddChild(bullet);
                    Game.Instance._Stage.BulletList.Add(bullet);
                    bullet = new Bullet();
                    bullet.Initialize(new Vector2(pos.X - 20, pos.Y), speed, -40.0f, ActorID.PlayerBullet, Color, BulletPower);
                    Game.Instance._Stage.AddChild(bullet);
                    Game.Instance._Stage.BulletList.Add(bullet);
                }
            }
            else if (BulletLevel == 6)
            {
                // The same five-shot spread as level 5, fired every 10 updates (counter 9, 19,
                // ...).
                if (counter % 10 == 9)
                {
                    float speed = 6.0f;
                    Bullet bullet = new Bullet();
                    Vector2 pos = _sprite.Position + _sprite.CalcSizeInPixels() / 2.0f;
                    bullet.Initialize(new Vector2(pos.X, pos.Y), speed, 0.0f, ActorID.PlayerBullet, Color, BulletPower);
                    Game.Instance._Stage.AddChild(bullet);
                    Game.Instance._Stage.BulletList.Add(bullet);

                    bullet = new Bullet();
                    bullet.Initialize(new Vector2(pos.X - 20, pos.Y), speed, -20.0f, ActorID.PlayerBullet, Color, BulletPower);
                    Game.Instance._Stage.AddChild(bullet);
                    Game.Instance._Stage.BulletList.Add(bullet);
                    bullet = new Bullet();
                    bullet.Initialize(new Vector2(pos.X + 20, pos.Y), speed, 20.0f, ActorID.PlayerBullet, Color, BulletPower);
                    Game.Instance._Stage.AddChild(bullet);
                    Game.Instance._Stage.BulletList.Add(bullet);

                    bullet = new Bullet();
                    bullet.Initialize(new Vector2(pos.X + 20, pos.Y), speed, 40.0f, ActorID.PlayerBullet, Color, BulletPower);
                    Game.Instance._Stage.AddChild(bullet);
                    Game.Instance._Stage.BulletList.Add(bullet);
                    bullet = new Bullet();
                    bullet.Initialize(new Vector2(pos.X - 20, pos.Y), speed, -40.0f, ActorID.PlayerBullet, Color, BulletPower);
                    Game.Instance._Stage.AddChild(bullet);
                    Game.Instance._Stage.BulletList.Add(bullet);
                }
            }
            else if (BulletLevel == 7)
            {
                if (counter % 10 == 9)
                {
                    // Set before the bullets are created, so every level 7 shot carries 1.5. The
                    // field stays 1.5 at level 8, and also if Level is later lowered, until
                    // Initialize runs.
                    BulletPower = 1.5f;
                    float speed = 6.0f;
                    Bullet bullet = new Bullet();
                    Vector2 pos = _sprite.Position + _sprite.CalcSizeInPixels() / 2.0f;
                    bullet.Initialize(new Vector2(pos.X, pos.Y), speed, 0.0f, ActorID.PlayerBullet, Color, BulletPower);
                    Game.Instance._Stage.AddChild(bullet);
                    Game.Instance._Stage.BulletList.Add(bullet);

                    bullet = new Bullet();
                    bullet.Initialize(new Vector2(pos.X - 20, pos.Y), speed, -20.0f, ActorID.PlayerBullet, Color, BulletPower);
                    Game.Instance._Stage.AddChild(bullet);
                    Game.Instance._Stage.BulletList.Add(bullet);
                    bullet = new Bullet();
                    bullet.Initialize(new Vector2(pos.X + 20, pos.Y), speed, 20.0f, ActorID.PlayerBullet, Color, BulletPower);
                    Game.Instance._Stage.AddChild(bullet);
                    Game.Instance._Stage.BulletList.Add(bullet);

                    bullet = new Bullet();
                    bullet.Initialize(new Vector2(pos.X + 20, pos.Y), speed, 40.0f, ActorID.PlayerBullet, Color, BulletPower);
                    Game.Instance._Stage.AddChild(bullet);
                    Game.Instance._Stage.BulletList.Add(bullet);
                    bullet = new Bullet();
                    bullet.Initialize(new Vector2(pos.X - 20, pos.Y), speed, -40.0f, ActorID.PlayerBullet, Color, BulletPower);
                    Game.Instance._Stage.AddChild(bullet);
                    Game.Instance._Stage.BulletList.Add(bullet);
                }
            }
            else if (BulletLevel == 8)
            {
                // Fires every 8 updates with whatever power level 7 left: 1.5 if it fired at level
                // 7, otherwise 1.
                if (counter % 8 == 7)
                {
                    float speed = 6.0f;
                    Bullet bullet = new Bullet();
                    Vector2 pos = _sprite.Position + _sprite.CalcSizeInPixels() / 2.0f;
                    bullet.Initialize(new Vector2(pos.X, pos.Y), speed, 0.0f, ActorID.PlayerBullet, Color, BulletPower);
                    Game.Instance._Stage.AddChild(bullet);
                    Game.Instance._Stage.BulletList.Add(bullet);

                    bullet = new Bullet();
                    bullet.Initialize(new Vector2(pos.X - 20, pos.Y), speed, -20.0f, ActorID.PlayerBullet, Color, BulletPower);
                    Game.Instance._Stage.AddChild(bullet);
                    Game.Instance._Stage.BulletList.Add(bullet);
                    bullet = new Bullet();
                    bullet.Initialize(new Vector2(pos.X + 20, pos.Y), speed, 20.0f, ActorID.PlayerBullet, Color, BulletPower);
                    Game.Instance._Stage.AddChild(bullet);
                    Game.Instance._Stage.BulletList.Add(bullet);

                    bullet = new Bullet();
                    bullet.Initialize(new Vector2(pos.X + 20, pos.Y), speed, 40.0f, ActorID.PlayerBullet, Color, BulletPower);
                    Game.Instance._Stage.AddChild(bullet);
                    Game.Instance._Stage.BulletList.Add(bullet);
                    bullet = new Bullet();
                    bullet.Initialize(new Vector2(pos.X - 20, pos.Y), speed, -40.0f, ActorID.PlayerBullet, Color, BulletPower);
                    Game.Instance._Stage.AddChild(bullet);
                    Game.Instance._Stage.BulletList.Add(bullet);
                }
            }
        }
        #endregion

    }
}
