/*
 * PortalAuthenticationService turns a portal login into a set of Director permissions and
 * application credentials. Training mode, detected either by TrainingDetector or by a token file
 * in the user's Documents folder, skips the portal and grants administrator rights. Otherwise the
 * credentials are sent to PortalAuthenticator on every call, blocking until the reply arrives, and
 * the returned role picks one of the nested role classes. The role permission sets are cumulative:
 * each role adds two permissions to the role below it.
 */
using System;
using System.Linq;
using System.Net;
using SelvaVex.Connection;
using Nito.AsyncEx;
using SimpleImpersonation;
using System.Collections.Generic;
using System.IO;
using SelvaVex.Utilities;

namespace SelvaVex.Director.Client.Model
{
	public class PortalAuthenticationService
	{
		private readonly PortalAuthenticator _authenticator;
		private readonly NetworkCredential _credentials;

		public PortalAuthenticationService(string url, NetworkCredential credentials, bool acceptUntrusted)
		{
			Url = url;
			_authenticator = new PortalAuthenticator(url, acceptUntrusted);
			_credentials = credentials;
		}

		public string Url { get; }

		public IEnumerable<DirectorPermission> GetPermissions()
		{
			if (TrainingDetector.IsTraining)
				return RoleAdministrator.Permissions;

			// Resolves to Documents\SelvaVex\Training.token for the current user.
			var tokenFile = Path.Combine(
				System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments),
				"SelvaVex", "Training.token");
			if (File.Exists(tokenFile))
			{
				var protectedString = File.ReadAllText(tokenFile);
				var unprotectedString = protectedString.Decrypt();
				// The decrypted text must equal "Training" exactly, an ordinal case-sensitive
				// comparison; any other content throws instead of falling through to the portal.
				if (!string.Equals("Training", unprotectedString))
					throw new ApplicationException(
						"Invalid training token found in " + tokenFile + ". Provide a valid token or delete the file");

				return RoleAdministrator.Permissions;
			}

			// AsyncContext.Run blocks the calling thread until the asynchronous authentication
			// completes.
			var info = AsyncContext.Run(() => _authenticator.Authenticate(_credentials));
			// The role is lowercased, so "Manager" and "MANAGER" both match; an unrecognised role
			// yields no permissions rather than an error.
			switch (info.Role.ToLower())
			{
				case "team":
					return RoleTeam.Permissions;
				case "manager":
					return RoleManager.Permissions;
				case "operator":
					return RoleOperator.Permissions;
				case "administrator":
					return RoleAdministrator.Permissions;
				default:
					return Enumerable.Empty<DirectorPermission>();
			}
		}

		public NetworkCredential GetAppCredentials()
		{
			if (TrainingDetector.IsTraining)
				return _credentials ?? CredentialCache.DefaultNetworkCredentials;

			// Each call authenticates again, which is a separate round trip from the one in
			// GetPermissions; if the portal returns no app credentials, the current Windows
			// credentials are used.
			var info = AsyncContext.Run(() => _authenticator.Authenticate(_credentials));
			return info.AppCredentials ?? CredentialCache.DefaultNetworkCredentials;
		}

		private static class RoleTeam
		{
			public static IEnumerable<DirectorPermission> Permissions
			{
				get
				{
					// Each property read builds a new sequence. The counts follow the chain: team
					// 5, manager 7, operator 9, administrator 11.
					return new[]
					{
						DirectorPermission.MaintainSchemas, DirectorPermission.ViewDataServices,
						DirectorPermission.ViewJobList, DirectorPermission.ViewSchemaUsage,
						DirectorPermission.ViewTaskInitiation
					};
				}
			}
		}
		
		private static class RoleManager
		{
			public static IEnumerable<DirectorPermission> Permissions
			{
				get
				{
					return RoleTeam.Permissions.Concat(new[]
					{
						DirectorPermission.ManageProject,
						DirectorPermission.ReloadTracking
					});
				}
			}
		}
		
		private static class RoleOperator
		{
			public static IEnumerable<DirectorPermission> Permissions
			{
				get
				{
					return RoleManager.Permissions.Concat(new[]
					{
						DirectorPermission.ExecuteMigration,
						DirectorPermission.ManageTrack
					});
				}
			}
		}
		
		private static class RoleAdministrator
		{
			public static IEnumerable<DirectorPermission> Permissions
			{
				get
				{
					return RoleOperator.Permissions.Concat(new[]
					{
						DirectorPermission.ManageAdministrators,
						DirectorPermission.ManageSelvaVex
					});
				}
			}
		}
	}
}
