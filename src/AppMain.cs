/*
 * Sets up the director and the game, then loops forever: each frame polls events and input, runs
 * game logic for the current screen, then the director updates and renders.
 */
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.HighLevel.GameEngine2D;

namespace AuraBurst
{
	public class AppMain
	{
		public static void Main(string[] args)
		{
			Initialize();
			while (true)
			{
				SystemEvents.CheckEvents();
				Game.Instance.Update();
				Director.Instance.Update();
				Director.Instance.Render();
			}
		}

		public static void Initialize()
		{//タイトルから開始
			Director.Initialize();
			Game.Instance.Initialize();
		}
	}
}
