/*
 * Reads an embedded resource of this assembly as text by its full manifest name; a missing
 * resource or failed read becomes an ApplicationException.
 */
using System;
using System.IO;
using System.Reflection;

namespace SelvaVex.Director.Client.Core
{
	class ResourceExtractor
	{
		public static string LoadResource(string resourceName)
		{
			using (Stream resourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName))
			{
				if (resourceStream == null)
				{
					throw new ApplicationException(string.Format("Resource {0} not found in assembly", resourceName));
				}

				// StreamReader defaults to UTF-8 and detects a byte order mark.
				using (StreamReader sr = new StreamReader(resourceStream))
				{
					try
					{
						return sr.ReadToEnd();
					}
					catch (Exception ex)
					{
						throw new ApplicationException(string.Format("Error loading resource {0} from assembly", resourceName), ex);
					}
				}
			}
		}
	}
}
