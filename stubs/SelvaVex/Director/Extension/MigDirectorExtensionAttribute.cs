// Plug-in SDK stand-in: marks a library beside the client whose ExtensionManagerBase subclasses the track window loads.
using System;

namespace SelvaVex.Director.Extension
{
    [AttributeUsage(AttributeTargets.Assembly)]
    public sealed class MigDirectorExtensionAttribute : Attribute
    {
    }
}
