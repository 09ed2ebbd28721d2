/*
 * Singleton entry point that builds the game controller on Start, initializes it, and asks it to
 * save whenever the app loses focus or quits.
 */
using UnityEngine;
using BrivaRix.Common.Interface;

namespace BrivaRix.NorteFen
{
	public class GameManager : MonoSingleton<GameManager>
	{
		#region Fields/Property
        private IGameController gameController;
		#endregion

		#region Life_Cycle
		public void Start()
		{
			GameInit(new GameController(new PlayController(), new GameViewController(), new HiStudioGames.Ads.AdClient()));
		}

		public void GameInit(IGameController gameController)
		{            
			Debug.Log ("GameManager Init");
			this.gameController = gameController;
            this.gameController.Init();
		}
        
        private void OnApplicationFocus(bool isFocus)
		{
			if (isFocus)
			{
						
			}
            else
            {
                // Focus can be lost before GameInit has run, so saving is skipped until a
                // controller exists.
                if (gameController != null)
                {
                    gameController.Save();
                }
            }
		}
		private void OnApplicationQuit()
		{
			if (gameController != null)
			{
            	gameController.Save();
			}
		}        

		#endregion
	}
}
