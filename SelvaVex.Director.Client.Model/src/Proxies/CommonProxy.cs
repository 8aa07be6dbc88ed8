namespace SelvaVex.Director.Client.Model.CommonProxy
{
    /// <summary>
    /// Types the Director services share; the services use the plain framework types, so none
    /// travel here.
    /// </summary>
    internal static class CommonTypes
    {
    }
}
