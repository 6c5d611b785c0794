// Stand-in for Unity's Android bridge (AndroidJavaClass / AndroidJavaObject) and the one Java object that the
// scripts reach through it: com.unity3d.player.UnityPlayer's currentActivity, the platform's sign-in. Login signs
// in the user that the start or a test names in SignIn; CheckStat answers "0" before that and on the first poll
// after it (the platform has no result yet), then that user's reply
// [0, 0, name, time, adult, sign] (sign: MD5 of name + time + adult + the key that the platform shares with the
// game server), or SignIn.Reply when one is set, or "-1" when no user is named (sign-in cancelled).
using System;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
    /// <summary>The platform's side of the sign-in (the host's part): whom it signs in and with which key.</summary>
    public static class SignIn
    {
        public static string User;
        public static string Key = string.Empty;
        public static string Reply;
        internal static bool loggedIn, polled;

        public static void Reset() { User = null; Reply = null; loggedIn = polled = false; }

        /// <summary>The platform's login data for the user.</summary>
        internal static string Data(string user)
        {
            string time = DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString(), adult = "1";
            string sign = Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(user + time + adult + Key))).ToLowerInvariant();
            return $"[0, 0, \"{user}\", \"{time}\", \"{adult}\", \"{sign}\"]";
        }
    }

    public class AndroidJavaObject
    {
        protected readonly string className;
        public AndroidJavaObject(string className) { this.className = className; }

        public T Call<T>(string method, params object[] args) => (T)(object)Call(method);

        object Call(string method)
        {
            if (className != "currentActivity") throw new InvalidOperationException("no Java method " + className + "." + method);
            if (method == "Login") { SignIn.loggedIn = true; SignIn.polled = false; return string.Empty; }
            if (method != "CheckStat") throw new InvalidOperationException("no Java method " + method);
            if (!SignIn.loggedIn) return "0";
            if (!SignIn.polled) { SignIn.polled = true; return "0"; }
            return SignIn.Reply ?? (SignIn.User == null ? "-1" : SignIn.Data(SignIn.User));
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }

        public T GetStatic<T>(string field) where T : class =>
            className == "com.unity3d.player.UnityPlayer" && field == "currentActivity" ? new AndroidJavaObject(field) as T
                : throw new InvalidOperationException("no Java field " + className + "." + field);
    }
}
