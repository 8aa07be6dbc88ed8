/*
 * Labels an export entity by its business entity's name, adding its own name in brackets only when
 * it is non-empty and different.
 */
using SelvaVex.Director.Client.Cli.Deploy;
using SelvaVex.Director.Client.Model;

namespace SelvaVex.Director.Client.Cli.LocalDebug
{
	public static class ExportEntityBaseExtensions
	{
		public static string GetLabel(this MigExportEntityBase b)
		{
			return string.IsNullOrEmpty(b.Name) || string.Equals(b.Name, b.BusinessEntity.Name)
				? b.BusinessEntity.Name
				: $"{b.BusinessEntity.Name} [{b.Name}]";
		}
	}
}
