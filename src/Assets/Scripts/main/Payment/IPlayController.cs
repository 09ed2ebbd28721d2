/*
 * Contract for a level's play flow, set up with an IGameController, then played, paused and ended,
 * exposing its save string, clue and completion screen type.
 */
using System.Collections.Generic;
using BrivaRix.Common.Enum;

namespace BrivaRix.Common.Interface
{
	public interface IPlayController
	{
		void Init(IGameController gameController);

		void CloseView();

		void PlayGame();

		void PauseGame();

		void EndGame();

		string GetSaveString();

		List<string> Keys { get; }

		LevelCompleteUIType LevelCompleteUIType { get; }

		string Clue { get; }

		bool IsShowClue { get; }

		bool IsShowProcessBar { get; }
	}
}
