/*
 * Small helpers: a sprite cut from a texture split into an x by y tile grid, a sound-effect player
 * that loads a resource file on each call, and a music system whose stop does nothing.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Audio;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

namespace AuraBurst
{
	public static class Support
	{
		public static SpriteTile TiledSpriteFromFile(string filename, int x, int y)
		{//x×y のタイルに分けたスプライト（タイル0,0を表示）
			TextureInfo texture = new TextureInfo(new Texture2D(filename, false), new Vector2i(x, y));
			// TileIndex2D picks which cell is drawn; for example, (1,0) would show the second
			// column.
			return new SpriteTile() { TextureInfo = texture, TileIndex2D = new Vector2i(0, 0) };
		}

		public class SoundSystem
		{
			public static readonly SoundSystem Instance = new SoundSystem();

			public void Play(string name)
			{//効果音
				new Sound("/Application/resource/" + name).CreatePlayer().Play();
			}
		}

		public class MusicSystem
		{
			public static readonly MusicSystem Instance = new MusicSystem();

			public void StopAll()
			{//BGMは鳴らしていないので止めるものはない
			}
		}
	}
}
