namespace SelvaVex.Branding
{
    public interface ISplash
    {
        /// <summary>
        /// Closes the splash once it has been shown long enough.
        /// </summary>
        void Close();
    }
}
