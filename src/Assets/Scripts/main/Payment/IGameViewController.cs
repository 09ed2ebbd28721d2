using BrivaRix.Common.Interface;
using UnityEngine;

namespace BrivaRix.NorteFen
{
	/// <summary>
	/// Views are addressed by a UI name string; Init receives the game controller.
	/// </summary>
	public interface IGameViewController
	{
		void Init(IGameController gameController);

		void Show(string uiName);

		void Refresh(string uiName);

		void Close(string uiName);
	}
}
