// Stand-in for the maker's SelvaVex.Utilities and SelvaVex.Extensions: exception report, version, protected text.
using System;
using System.Reflection;
using System.Text;

namespace SelvaVex.Utilities
{
    public static class ExceptionExtensions
    {
        /// <summary>
        /// The messages of the exception and its inner exceptions, one per line; verbose adds the
        /// type names and stack traces.
        /// </summary>
        public static string Report(this Exception ex, bool verbose = true)
        {
            var sb = new StringBuilder();
            for (var e = ex; e != null; e = e.InnerException)
            {
                sb.AppendLine(verbose ? e.GetType().FullName + ": " + e.Message : e.Message);
                if (verbose && e.StackTrace != null)
                {
                    sb.AppendLine(e.StackTrace);
                }
            }
            return sb.ToString().TrimEnd();
        }

        public static StringBuilder AppendLineFormat(this StringBuilder sb, string format, params object[] args)
        {
            return sb.AppendLine(string.Format(format, args));
        }
    }

    public static class ProtectedTextExtensions
    {
        /// <summary>
        /// Text protected for the current user can't be unprotected here (no user key store under
        /// Mono), so any protected text is refused.
        /// </summary>
        public static string Decrypt(this string protectedText)
        {
            throw new NotSupportedException("Protected text can't be read on this system.");
        }
    }
}

namespace SelvaVex.Extensions
{
    public static class AssemblyExtensions
    {
        /// <summary>
        /// The file version of the assembly (e.g. "4.0.0.0").
        /// </summary>
        public static string GetFileVersion(this Assembly assembly)
        {
            var attribute = assembly.GetCustomAttribute<AssemblyFileVersionAttribute>();
            return attribute == null ? assembly.GetName().Version.ToString() : attribute.Version;
        }
    }
}
