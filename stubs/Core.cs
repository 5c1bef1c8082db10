// スタンドイン: PlayStation Mobile の Sce.PlayStation.Core（本物ではない、ヘッドレスの代用品）
using System;
using System.IO;

namespace Sce.PlayStation.Core
{
	public struct Vector2
	{
		public float X;
		public float Y;

		public Vector2(float x, float y)
		{
			X = x;
			Y = y;
		}

		public static Vector2 operator +(Vector2 a, Vector2 b)
		{
			return new Vector2(a.X + b.X, a.Y + b.Y);
		}

		public static Vector2 operator -(Vector2 a, Vector2 b)
		{
			return new Vector2(a.X - b.X, a.Y - b.Y);
		}

		public static Vector2 operator /(Vector2 a, float f)
		{
			return new Vector2(a.X / f, a.Y / f);
		}
	}

	public struct Vector2i
	{
		public int X;
		public int Y;

		public Vector2i(int x, int y)
		{
			X = x;
			Y = y;
		}
	}

	public struct Vector4
	{
		public float X;
		public float Y;
		public float Z;
		public float W;

		public Vector4(float x, float y, float z, float w)
		{
			X = x;
			Y = y;
			Z = z;
			W = w;
		}
	}

	public static class FMath
	{
		public static float Sin(float x) { return MathF.Sin(x); }
		public static float Cos(float x) { return MathF.Cos(x); }
		public static float Atan2(float y, float x) { return MathF.Atan2(y, x); }
		public static float Sqrt(float x) { return MathF.Sqrt(x); }
		public static float Radians(float deg) { return deg * MathF.PI / 180.0f; }
		public static float Degrees(float rad) { return rad * 180.0f / MathF.PI; }
	}

	//ホストのファイル: "/Application/" はプログラムのフォルダ
	internal static class HostFile
	{
		public static string Find(string path)
		{
			if (path.StartsWith("/Application/"))
			{
				path = Path.Combine(AppContext.BaseDirectory, path.Substring("/Application/".Length));
			}
			if (!File.Exists(path))
			{
				throw new FileNotFoundException("file not found", path);
			}
			return path;
		}
	}
}

namespace Sce.PlayStation.Core.Graphics
{
	public class Texture2D
	{
		public readonly int Width;
		public readonly int Height;
		internal readonly string FileName;

		/// <summary>
		/// Unlike the real Texture2D, which loads the image for drawing, this stub only reads the
		/// file's width and height and keeps its bare file name.
		/// </summary>
		public Texture2D(string fileName, bool mipmap)
		{
			FileName = System.IO.Path.GetFileName(fileName);
			using (var stream = File.OpenRead(HostFile.Find(fileName)))
			{
				var info = StbImageSharp.ImageInfo.FromStream(stream).Value;
				Width = info.Width;
				Height = info.Height;
			}
		}
	}
}

namespace Sce.PlayStation.Core.Imaging
{
	public enum FontStyle
	{
		Regular,
	}

	public class Font
	{
		/// <summary>
		/// Unlike the real Font, this stub only checks that the file exists and loads nothing.
		/// </summary>
		public Font(string filename, int size, FontStyle style)
		{
			HostFile.Find(filename);
		}
	}
}

namespace Sce.PlayStation.Core.Audio
{
	public class Sound
	{
		internal readonly string FileName;

		public Sound(string filename)
		{
			HostFile.Find(filename);
			FileName = System.IO.Path.GetFileName(filename);
		}

		public SoundPlayer CreatePlayer()
		{
			return new SoundPlayer(this);
		}
	}

	public class SoundPlayer
	{
		readonly Sound sound;

		internal SoundPlayer(Sound sound)
		{
			this.sound = sound;
		}

		public void Play()
		{//スピーカーの代わりに標準出力へ
			Console.WriteLine("sound " + sound.FileName);
		}
	}
}
