// Blank placeholder images for the state icons the client names: every name hands out a copy of one blank PNG.
using System.Drawing;

namespace SelvaVex.Director.Client.Properties
{
    /// <summary>
    /// Every property below builds a fresh Bitmap on each read, so two reads of the same name never
    /// return the same object, and each caller owns the copy it gets and is the one to dispose it.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// Loaded once, at the first use of any member, from the PNG embedded in this assembly, and
        /// the stream is never closed here. If the named resource is absent, the stream is null and
        /// the Bitmap constructor throws, so every property fails from then on.
        /// </summary>
        private static readonly Bitmap _blank = new Bitmap(typeof(Resources).Assembly.GetManifestResourceStream("SelvaVex.Director.Client.Properties.Blank.png"));

        /// <summary>
        /// Copies the shared image into a new Bitmap of the same size, so a caller that draws on or
        /// disposes its result leaves _blank and other callers' copies untouched.
        /// </summary>
        private static Bitmap _Blank()
        {
            return new Bitmap(_blank);
        }

        internal static Bitmap None { get { return _Blank(); } }
        internal static Bitmap Completed { get { return _Blank(); } }
        internal static Bitmap Faulted { get { return _Blank(); } }
        internal static Bitmap Pending { get { return _Blank(); } }
        internal static Bitmap Cancelled { get { return _Blank(); } }
        internal static Bitmap Aborted { get { return _Blank(); } }
        /// <summary>
        /// The _low names are a second set next to the plain state names above, and they hand out
        /// the same blank copy.
        /// </summary>
        internal static Bitmap Completed_low { get { return _Blank(); } }
        internal static Bitmap Faulted_low { get { return _Blank(); } }
        internal static Bitmap Pending_low { get { return _Blank(); } }
        internal static Bitmap Cancelled_low { get { return _Blank(); } }
        internal static Bitmap Aborted_low { get { return _Blank(); } }
        /// <summary>
        /// Twenty numbered names, 0 through 19, each return their own copy, so an array built from
        /// all of them allocates twenty separate bitmaps.
        /// </summary>
        internal static Bitmap Running_0 { get { return _Blank(); } }
        internal static Bitmap Running_1 { get { return _Blank(); } }
        internal static Bitmap Running_2 { get { return _Blank(); } }
        internal static Bitmap Running_3 { get { return _Blank(); } }
        internal static Bitmap Running_4 { get { return _Blank(); } }
        internal static Bitmap Running_5 { get { return _Blank(); } }
        internal static Bitmap Running_6 { get { return _Blank(); } }
        internal static Bitmap Running_7 { get { return _Blank(); } }
        internal static Bitmap Running_8 { get { return _Blank(); } }
        internal static Bitmap Running_9 { get { return _Blank(); } }
        internal static Bitmap Running_10 { get { return _Blank(); } }
        internal static Bitmap Running_11 { get { return _Blank(); } }
        internal static Bitmap Running_12 { get { return _Blank(); } }
        internal static Bitmap Running_13 { get { return _Blank(); } }
        internal static Bitmap Running_14 { get { return _Blank(); } }
        internal static Bitmap Running_15 { get { return _Blank(); } }
        internal static Bitmap Running_16 { get { return _Blank(); } }
        internal static Bitmap Running_17 { get { return _Blank(); } }
        internal static Bitmap Running_18 { get { return _Blank(); } }
        internal static Bitmap Running_19 { get { return _Blank(); } }
        /// <summary>
        /// The action names follow the same pattern as the state names: one new blank copy per
        /// read.
        /// </summary>
        internal static Bitmap Leave { get { return _Blank(); } }
        internal static Bitmap Delete { get { return _Blank(); } }
        internal static Bitmap Add { get { return _Blank(); } }
        internal static Bitmap Update { get { return _Blank(); } }
    }
}
