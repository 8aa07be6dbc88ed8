using System;
using SelvaVex.Director.Client.Model;

namespace SelvaVex.Director.Client.Track.Extension
{
    /// <summary>
    /// A plug-in's Permission is the DirectorPermission of the same name.
    /// </summary>
    internal static class PermissionExtensions
    {
        public static DirectorPermission ToDirectorPermission(this Permission permission)
        {
            return (DirectorPermission)Enum.Parse(typeof(DirectorPermission), permission.ToString());
        }
    }
}
