// Stand-in for the game's play scene (its puzzle and art are engine content and are not written):
// it holds the play data of the level it plays and hands it back to the game controller.
using System.Collections.Generic;
using BrivaRix.Common.Enum;
using BrivaRix.Common.Interface;
using UnityEngine;

namespace BrivaRix.NorteFen
{
    public class PlayController : IPlayController
    {
        private IGameController gameController;
        private string playData = string.Empty;

        public void Init(IGameController gameController)
        {
            this.gameController = gameController;
        }

        public void CloseView()
        {
            Debug.Log("Play view closed");
        }

        public void PlayGame()
        {
            playData = gameController.GetPlayData();
            Debug.Log("Playing level " + gameController.CurrentLevelId);
        }

        public void PauseGame()
        {
            gameController.SavePlayData(playData);
        }

        public void EndGame()
        {
            playData = string.Empty;
            gameController.ClearPlayData();
        }

        public string GetSaveString()
        {
            return playData;
        }

        public List<string> Keys
        {
            get { return new List<string>(); }
        }

        public LevelCompleteUIType LevelCompleteUIType
        {
            get { return LevelCompleteUIType.Normal; }
        }

        public string Clue
        {
            get { return string.Empty; }
        }

        public bool IsShowClue
        {
            get { return false; }
        }

        public bool IsShowProcessBar
        {
            get { return false; }
        }
    }
}
