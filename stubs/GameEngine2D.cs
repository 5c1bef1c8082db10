// スタンドイン: PlayStation Mobile の GameEngine2D（本物ではない、ヘッドレスの代用品。描画はしない）
using System.Collections.Generic;
using System.IO;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

namespace Sce.PlayStation.HighLevel.GameEngine2D
{
	public class Node
	{
		public Vector2 Position;
		public List<Node> Children = new List<Node>();

		public void AddChild(Node child)
		{
			Children.Add(child);
		}

		public void RemoveChild(Node child, bool doCleanup)
		{
			if (Children.Remove(child) && doCleanup)
			{
				child.Cleanup();
			}
		}

		public void RemoveAllChildren(bool doCleanup)
		{
			foreach (Node child in Children)
			{
				if (doCleanup)
				{
					child.Cleanup();
				}
			}
			Children.Clear();
		}

		public virtual void Cleanup()
		{
			foreach (Node child in Children)
			{
				child.Cleanup();
			}
		}
	}

	public class SpriteTile : Node
	{
		public TextureInfo TextureInfo;
		public Vector2i TileIndex2D;
		public Vector4 Color = new Vector4(1, 1, 1, 1);
		public Vector2 Scale = new Vector2(1, 1);

		//タイル一枚のピクセルサイズ
		public Vector2 CalcSizeInPixels()
		{
			return new Vector2((float)TextureInfo.Texture.Width / TextureInfo.NumTiles.X, (float)TextureInfo.Texture.Height / TextureInfo.NumTiles.Y);
		}
	}

	public class Label : Node
	{
		public string Text;
		public FontMap FontMap;
		public Vector4 Color;
		public float HeightScale = 1;
	}

	public class Camera2D
	{
		public Vector2 Center;
		Vector2 size;

		public void SetViewFromWidthAndCenter(float width, Vector2 center)
		{
			Center = center;
			size = new Vector2(width, width * 544.0f / 960.0f);
		}

		public Bounds2 CalcBounds()
		{
			return new Bounds2(Center - size / 2, Center + size / 2);
		}
	}

	public class Scene : Node
	{
		public Camera2D Camera = new Camera2D();
	}

	public class Director
	{
		public static Director Instance;
		public Scene CurrentScene;

		public static void Initialize()
		{//書き込み用フォルダ /Documents はホストが用意する
			Directory.CreateDirectory("/Documents");
			Instance = new Director();
		}

		public void ReplaceScene(Scene scene)
		{
			CurrentScene = scene;
		}

		/// <summary>
		/// Update does nothing in this stub, unlike GameEngine2D's Director, which advances the
		/// scheduled updates and actions of the running scene each frame.
		/// </summary>
		public void Update()
		{
		}

		/// <summary>
		/// Render draws nothing here, while the library's Director renders the current scene.
		/// </summary>
		public void Render()
		{
		}
	}
}

namespace Sce.PlayStation.HighLevel.GameEngine2D.Base
{
	public struct Bounds2
	{
		public Vector2 Min;
		public Vector2 Max;

		public Bounds2(Vector2 min, Vector2 max)
		{
			Min = min;
			Max = max;
		}
	}

	public class TextureInfo
	{
		public Texture2D Texture;
		public Vector2i NumTiles;

		public TextureInfo(Texture2D texture, Vector2i numTiles)
		{
			Texture = texture;
			NumTiles = numTiles;
		}
	}

	public class FontMap
	{
		public FontMap(Font font, int textureWidth)
		{
		}

		public void Dispose()
		{
		}
	}

	public static class Colors
	{
		public static readonly Vector4 White = new Vector4(1, 1, 1, 1);
		public static readonly Vector4 Yellow = new Vector4(1, 1, 0, 1);
		public static readonly Vector4 Green = new Vector4(0, 1, 0, 1);
	}
}
