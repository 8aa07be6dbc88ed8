// Plug-in SDK stand-in: the named values a plug-in gives its extension job (an InfoList).
namespace SelvaVex.Director
{
    public interface IInfoList
    {
        void SetValue(string key, string value);
    }
}
