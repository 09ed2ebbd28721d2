/*
 * Implements IGameViewController by passing each view name to the HiUIManager singleton, which its
 * first use creates. Init keeps the game controller it is given.
 */
using BrivaRix.Common.Interface;
using BrivaRix.UIFramework;

namespace BrivaRix.NorteFen
{
	public class GameViewController : IGameViewController
	{
		private IGameController gameController;

		public void Init(IGameController gameController)
		{
			this.gameController = gameController;
		}

		public void Show(string uiName)
		{
			HiUIManager.Instance.Show(uiName);
		}

		public void Refresh(string uiName)
		{
			HiUIManager.Instance.Refresh(uiName);
		}

		public void Close(string uiName)
		{
			HiUIManager.Instance.Close(uiName);
		}
	}
}
