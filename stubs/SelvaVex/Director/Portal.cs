// Stand-in for the maker's portal sign-in: no network; users, roles and application credentials come from PortalUsers.xml beside the program.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace SelvaVex.Director
{
    public class PortalUserInfo
    {
        public string Role { get; set; }
        public NetworkCredential AppCredentials { get; set; }
    }

    public class PortalAuthenticator
    {
        public static readonly string UsersFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PortalUsers.xml");

        public PortalAuthenticator(string url, bool acceptUntrusted)
        {
            Url = url;
        }

        public string Url { get; private set; }

        /// <summary>
        /// Signs the user in. Without a user name the current system user signs in without a
        /// password (integrated sign-in) and gets no role if the file does not list it; a named
        /// user must be listed with the same password.
        /// </summary>
        public Task<PortalUserInfo> Authenticate(NetworkCredential credentials)
        {
            return Task.Run(() =>
            {
                var integrated = credentials == null || string.IsNullOrEmpty(credentials.UserName);
                var name = integrated ? Environment.UserName : credentials.UserName;
                var user = XElement.Load(UsersFile).Elements("user")
                    .FirstOrDefault(u => string.Equals((string)u.Attribute("name"), name, StringComparison.OrdinalIgnoreCase));
                if (!integrated && (user == null || (string)user.Attribute("password") != credentials.Password))
                {
                    throw new UnauthorizedAccessException("The portal refused the user name or password for " + name + ".");
                }
                if (user == null)
                {
                    return new PortalUserInfo { Role = string.Empty };
                }
                var appUser = (string)user.Attribute("appUser");
                return new PortalUserInfo
                {
                    Role = (string)user.Attribute("role") ?? string.Empty,
                    AppCredentials = string.IsNullOrEmpty(appUser) ? null : new NetworkCredential(appUser, (string)user.Attribute("appPassword"), (string)user.Attribute("appDomain"))
                };
            });
        }
    }

    public static class TrainingDetector
    {
        /// <summary>
        /// This system is never a training system.
        /// </summary>
        public static bool IsTraining
        {
            get { return false; }
        }
    }
}
