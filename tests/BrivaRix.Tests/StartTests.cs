/*
 * Checks that sending Start to the game manager's object logs the config and shows StartUI, and
 * that item use and level progress made before losing focus and quitting are restored at the next
 * start.
 */
using BrivaRix.Common.Enum;
using BrivaRix.NorteFen;
using UnityEngine;
using Xunit;

namespace BrivaRix.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartShowsStartUIAndQuitSaveComesBackAtNextStart()
        {
            Game.Reset();
            GameObject host = GameManager.Instance.gameObject;
            string log = Game.Log(() => host.SendMessage("Start"));
            Assert.Contains("gameConfig-->", log);
            Assert.Contains("UI show StartUI", log);

            GameController game = Game.Start();
            Assert.Equal(200, game.ItemCount(ItemIDType.Gold));
            Assert.Equal(3, game.ItemCount(ItemIDType.prop1));
            game.UseItem(ItemIDType.prop1, 2);
            game.EnterGamePlay(5);
            host.SendMessage("OnApplicationFocus", false);

            // This use happens after the focus loss, so it only persists if quitting also saves
            // the state.
            game.UseItem(ItemIDType.prop1, 1);
            host.SendMessage("OnApplicationQuit");

            GameController next = Game.Start();
            // Three starting prop1, minus two, minus one, leaves zero.
            Assert.Equal(0, next.ItemCount(ItemIDType.prop1));
            Assert.Equal(5, next.CurrentLevelId);
            Assert.True(next.IsMusicEnable);
        }
    }
}
