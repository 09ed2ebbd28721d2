/*
 * Contract for the object that owns game state: item counts by ItemIDType, the current level,
 * which GTAController logs, and play data held as a string.
 */
using System.Collections.Generic;
using BrivaRix.Common.Enum;

namespace BrivaRix.Common.Interface
{
	public interface IGameController
	{
		void Init();

		void Save();

		void AddItem(ItemIDType itemIDType, int count);

		int ItemCount(ItemIDType itemIDType);

		void ResetBanner();

		Dictionary<ItemIDType, int> ItemDB { get; }

		int CurrentLevelId { get; }

		string GetPlayData();

		void SavePlayData(string playData);

		void ClearPlayData();
	}
}
