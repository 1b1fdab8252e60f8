namespace GooglePlayGames {
    #if UNITY_ANDROID || UNITY_IOS

    using System;
    using GooglePlayGames.BasicApi;
    using GooglePlayGames.BasicApi.Events;
    using GooglePlayGames.BasicApi.Multiplayer;
    using GooglePlayGames.Native.Cwrapper;
    using GooglePlayGames.Native.PInvoke;
    using C = GooglePlayGames.Native.Cwrapper.Types;
    using Types = GooglePlayGames.Native.Cwrapper.Types;

    internal delegate void ReportProgress(string id,
        double progress,
        Action<bool> callback);

    internal interface IClientImpl {
        PlatformConfiguration CreatePlatformConfiguration ();

        void GetPlayerStats (System.IntPtr apiClientPtr,
            Action<CommonStatusCodes, GooglePlayGames.BasicApi.PlayerStats> callback);

        TokenClient CreateTokenClient (string playerId, bool reset);
    }

    internal interface TokenClient
    {

        string GetEmail();


        void GetEmail(Action<CommonStatusCodes, string> callback);


        string GetAccessToken();


        void GetIdToken(string serverClientId, Action<string> idTokenCallback);


        void SetRationale(string rationale);
    }

    #endif
}
