// Plug-in SDK stand-in: the permissions a plug-in names; the client maps each to its DirectorPermission by name.
namespace SelvaVex.Director
{
    public enum Permission
    {
        None,
        Everyone,
        ExecuteMigration
    }
}
