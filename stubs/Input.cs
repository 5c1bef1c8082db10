// スタンドイン: PlayStation Mobile のゲームパッドと SystemEvents（本物ではない）。標準入力の一行が一フレームの入力
using System;
using System.Globalization;

namespace Sce.PlayStation.Core.Input
{
	[Flags]
	public enum GamePadButtons
	{
		/// <summary>
		/// This stub defines only L, R and Start, while the real enum has more buttons.
		/// </summary>
		L = 1 << 8,
		R = 1 << 9,
		Start = 1 << 10,
	}

	public struct GamePadData
	{
		public GamePadButtons ButtonsDown;
		public float AnalogLeftX;
		public float AnalogLeftY;
	}

	public static class GamePad
	{
		static GamePadData data;
		static GamePadButtons held;

		/// <summary>
		/// The index is ignored here, so every index returns the same frame data.
		/// </summary>
		public static GamePadData GetData(int index)
		{
			return data;
		}

		//例: "L Start AnalogLeftX=-1 AnalogLeftY=0.5"
		internal static void SetFrame(string line)
		{
			GamePadButtons now = 0;
			data = new GamePadData();
			foreach (string word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
			{
				if (word.StartsWith("AnalogLeftX="))
				{
					data.AnalogLeftX = float.Parse(word.Substring(12), CultureInfo.InvariantCulture);
				}
				else if (word.StartsWith("AnalogLeftY="))
				{
					data.AnalogLeftY = float.Parse(word.Substring(12), CultureInfo.InvariantCulture);
				}
				else
				{
					now |= Enum.Parse<GamePadButtons>(word);
				}
			}
			data.ButtonsDown = now & ~held;
			held = now;
		}
	}
}

namespace Sce.PlayStation.Core.Environment
{
	using Sce.PlayStation.Core.Input;
	using Sce.PlayStation.HighLevel.GameEngine2D;

	public static class SystemEvents
	{
		//一フレーム進める。入力が終わったら画面を出力して終了
		public static void CheckEvents()
		{
			string line = Console.In.ReadLine();
			if (line == null)
			{
				Print(Director.Instance.CurrentScene, new Vector2(0, 0));
				System.Environment.Exit(0);
			}
			GamePad.SetFrame(line);
		}

		static void Print(Node node, Vector2 parent)
		{
			Vector2 pos = parent + node.Position;
			string at = (int)Math.Round(pos.X) + "," + (int)Math.Round(pos.Y);
			if (node is SpriteTile)
			{
				SpriteTile sprite = (SpriteTile)node;
				Console.WriteLine("sprite " + at + " " + sprite.TextureInfo.Texture.FileName + " " + sprite.TileIndex2D.X + "," + sprite.TileIndex2D.Y);
			}
			else if (node is Label)
			{
				Console.WriteLine("label " + at + " " + ((Label)node).Text);
			}
			foreach (Node child in node.Children)
			{
				Print(child, pos);
			}
		}
	}
}
