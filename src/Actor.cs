/*
 * Base node for the game's objects. It holds a sprite, a collision radius, tile row and column
 * numbers, a role, a colour and an alive/dead status. It has empty virtual hooks for subclasses to
 * override and a test for whether the sprite is outside the stage camera's view.
 */
using System;

using Sce.PlayStation.Core;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;


namespace AuraBurst
{
	public class Actor : Node
	{
		public enum ActorColor
		{
			Red,
			Green,
			Blue
		}

		public enum ActorStatus
		{
			Action,
			Death
		}

		public enum ActorID
		{
			Player,
			PlayerBullet,
			Enemy,
			EnemyBullet,
			Particle,
			Etc
		}
	
		protected SpriteTile _sprite;
		/// <summary>
		/// Collision radius in pixels; Stage.IsCollision compares the distance between sprite
		/// centres against it.
		/// </summary>
		private float range;

		public SpriteTile Sprite
		{
			set { _sprite = value; }
			get { return _sprite; }
		}

		public float Range
		{
			set { range = value; }
			get { return range; }
		}

		public int Type;
		public int SubType;

		protected ActorID actorID;
		public ActorID ID
		{
			set { actorID = value; }
			get { return actorID; }
		}

		protected ActorStatus actorStatus;
		public ActorStatus Status
		{
			set { actorStatus = value; }
			get { return actorStatus; }
		}

		protected ActorColor actorColor;
		public ActorColor Color
		{
			set { actorColor = value; }
			get { return actorColor; }
		}

		/// <summary>
		/// New actors start alive; the stage loops call Remove on actors whose status has become
		/// Death.
		/// </summary>
		public Actor()
		{
			actorStatus = ActorStatus.Action;
		}

		public virtual void Initialize(Vector2 pos)
		{
		}

		public virtual void update()
		{
		}

		public virtual void Remove()
		{
		}

		/// <summary>
		/// True only when the sprite lies wholly past one edge of the camera view, so a sprite
		/// straddling an edge counts as on screen; Sprite must be set.
		/// </summary>
		public bool IsScreenOut()
		{//画面外判定
			if (_sprite.Position.X > Game.Instance._Stage.Scene_Camera.CalcBounds().Max.X
				|| _sprite.Position.X + _sprite.CalcSizeInPixels().X < Game.Instance._Stage.Scene_Camera.CalcBounds().Min.X
				|| _sprite.Position.Y + _sprite.CalcSizeInPixels().Y < Game.Instance._Stage.Scene_Camera.CalcBounds().Min.Y
				|| _sprite.Position.Y > Game.Instance._Stage.Scene_Camera.CalcBounds().Max.Y)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Type picks the tile row and subtype the column, so SetType(2, 1) shows tile column 1,
		/// row 2; Sprite must be set first.
		/// </summary>
		public void SetType(int type, int subtype)
		{
			Type = type;
			SubType = subtype;
			_sprite.TileIndex2D = new Vector2i(subtype, type);
		}
	}
}
