// Stand-in for the maker's SelvaVex library: root types (engine codes, event codes, log, disposable base).
using System;
using System.Diagnostics;

namespace SelvaVex
{
    public enum EngineCode
    {
        Source,
        Export = Source,
        Import = 2
    }

    public enum EventSeverity
    {
        Reject = 1,
        Error = 2,
        Warning = 3,
        Information = 4
    }

    public enum EventReceiver
    {
    }

    /// <summary>
    /// Error log of the Director programs: written to the trace output (the event log is not
    /// reachable under Mono).
    /// </summary>
    public static class MigLog
    {
        public static void WriteError(Exception ex, bool showUi, string header = null)
        {
            WriteError((header == null ? string.Empty : header + Environment.NewLine) + Utilities.ExceptionExtensions.Report(ex));
        }

        public static void WriteError(string text)
        {
            Trace.TraceError(text);
        }

        public static void WriteWarning(Exception ex, bool showUi, string header)
        {
            Trace.TraceWarning((header == null ? string.Empty : header + Environment.NewLine) + Utilities.ExceptionExtensions.Report(ex));
        }
    }

    public abstract class DisposableBase : IDisposable
    {
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }
}
