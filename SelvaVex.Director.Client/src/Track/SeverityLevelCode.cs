/*
 * Ranks severity codes 1 to 4, so the default value zero matches no named member.
 */
using System.Collections.Concurrent;

namespace SelvaVex.Director.Client.Track {
	internal enum SeverityLevelCode {
		Reject = 1,
		Error = 2,
		Warning = 3,
		Information = 4
	}
}
