// Small replacement for the SimpleImpersonation library: Mono has no Windows logon, so the caller keeps running as the current user.
using System;

namespace SimpleImpersonation
{
    public enum LogonType
    {
        Interactive = 2,
        Network = 3,
        Batch = 4,
        Service = 5,
        NewCredentials = 9
    }

    public sealed class Impersonation : IDisposable
    {
        private Impersonation()
        {
        }

        /// <summary>
        /// Starts an impersonation of the user; disposing the result ends it. Here the current
        /// user stays in effect.
        /// </summary>
        public static Impersonation LogonUser(string domain, string username, string password, LogonType logonType)
        {
            if (string.IsNullOrEmpty(username))
            {
                throw new ArgumentException("A user name is required.", "username");
            }
            return new Impersonation();
        }

        public void Dispose()
        {
        }
    }
}
