/*
 * Account token access: email and access token read directly, email and ID token also delivered
 * through callbacks, plus a rationale setter.
 */
using System;

namespace GooglePlayGames
{
    using GooglePlayGames.BasicApi;

    internal interface TokenClient
    {
        string GetEmail();
        void GetEmail(Action<CommonStatusCodes, string> callback);
        string GetAccessToken();
        void GetIdToken(string serverClientId, Action<string> idTokenCallback);
        void SetRationale(string rationale);
    }
}
