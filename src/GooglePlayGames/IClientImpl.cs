/*
 * Platform hooks for creating token clients and platform configuration, and for fetching player
 * stats for a native API client pointer through a callback.
 */
using System;

namespace GooglePlayGames
{
    using GooglePlayGames.BasicApi;

    internal interface IClientImpl
    {
        TokenClient CreateTokenClient(string playerId, bool reset);
        GooglePlayGames.Native.PInvoke.PlatformConfiguration CreatePlatformConfiguration();
        void GetPlayerStats(IntPtr apiClientPtr, Action<CommonStatusCodes, PlayerStats> callback);
    }
}
