// Stand-in for the maker's Facebook sign-in service (HiStudioGames.Facebook): no sign-in service is
// reached; it keeps whether the player is signed in and answers at once.
using System;
using System.Collections.Generic;
using Facebook.Unity;
using UnityEngine;

namespace HiStudioGames.Facebook
{
    public static class FacebookService
    {
        private static bool isLoggedIn;

        public static void Init(Action onInitialized, bool isDebug)
        {
            Debug.Log("Facebook initialized");
            if (onInitialized != null)
            {
                onInitialized();
            }
        }

        public static bool IsLoggedIn()
        {
            return isLoggedIn;
        }

        public static void LogIn(FacebookDelegate<ILoginResult> callback, IEnumerable<string> permissions)
        {
            isLoggedIn = true;
            Debug.Log("Facebook signed in");
            callback(new LoginResult());
        }

        public static bool IsBusying()
        {
            return false;
        }

        public static void LogOut(Action callback)
        {
            isLoggedIn = false;
            Debug.Log("Facebook signed out");
            callback();
        }

        private sealed class LoginResult : ILoginResult
        {
        }
    }
}
