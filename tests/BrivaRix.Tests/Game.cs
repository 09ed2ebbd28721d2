/*
 * Gives tests a fresh install, a started game and the console text written while an action runs.
 * Reset wipes PlayerPrefs and the store's set answers. Start hands a new GameController to the
 * GameManager singleton. Log swaps Console.Out for a StringWriter. Tests run one at a time because
 * they share this static state.
 */
using System;
using System.IO;
using BrivaRix.NorteFen;
using HiStudioGames.Ads;
using HiStudioGames.App;
using HiStudioGames.Common;
using HiStudioGames.IAP;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BrivaRix.Tests
{
    // Starts the game as GameManager.Start does, on the shipped data.
    internal static class Game
    {
        // A new install: nothing saved, the settings' store channel, and a store that answers unpaid.
        internal static void Reset()
        {
            PlayerPrefs.DeleteAll();
            AppService.DistChannels = DistChannels.GooglePlay;
            IAPService.PurchaseAnswer = PurchaseResult.Failed;
            IAPService.RestoreAnswer.Clear();
        }

        internal static GameController Start()
        {
            var game = new GameController(new PlayController(), new GameViewController(), new AdClient());
            GameManager.Instance.GameInit(game);
            return game;
        }

        internal static string Log(Action action)
        {
            TextWriter console = Console.Out;
            var log = new StringWriter();
            Console.SetOut(log);
            try
            {
                action();
            }
            finally
            {
                // Restored in finally, so a failing assertion inside the action does not leave
                // later tests writing into this buffer.
                Console.SetOut(console);
            }
            return log.ToString();
        }
    }
}
