// Stand-in for the maker's SDK (HiStudioGames), which cannot be had here: the settings that its
// services serve, read from the plain file Resources/HiStudioGamesSettings.json that ships with the game.
using System.Collections.Generic;
using HiStudioGames.Common;
using HiStudioGames.IAP;
using Newtonsoft.Json;
using UnityEngine;

namespace HiStudioGames
{
    internal sealed class SdkSettings
    {
        public string AppId;
        public DistChannels DistChannel;
        public bool IsEU;
        public Dictionary<string, string> AppParams;
        public List<IAPInfoResource> IAPItems;

        internal static readonly SdkSettings Current = Load();

        internal static SdkSettings Load()
        {
            return JsonConvert.DeserializeObject<SdkSettings>(Resources.Load<TextAsset>("HiStudioGamesSettings").text);
        }
    }
}
