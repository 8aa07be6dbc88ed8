/*
 * MigExportEntity is a leaf of the business-entity tree: it takes its name and ID from one XML row
 * and keeps a link back to its parent. Its Deserialize builds the whole tree and then flattens it
 * into a single list of export entities.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace SelvaVex.Director.Client.Model
{
	public class MigExportEntity : MigExportEntityBase
	{
		private Guid _entityID;
		private string _name;
		private MigBusinessEntity _businessEntity;

		internal MigExportEntity(XmlElement el, MigBusinessEntity be)
		{
			_name = el.GetAttribute("entityName");
			_entityID = new Guid(el.GetAttribute("entityID"));
			_businessEntity = be;
		}

		public override string Name
		{
			get { return _name; }
		}

		public override Guid EntityID
		{
			get { return _entityID; }
		}

		public override MigBusinessEntityBase BusinessEntity
		{
			get { return _businessEntity; }
		}

		public override string ToString()
		{
			return Name;
		}

		internal static List<MigExportEntity> Deserialize(XmlNode node)
		{
			var list = new List<MigExportEntity>();
			// The cast with "as" cannot yield null, because MigBusinessEntity stores only
			// MigExportEntity values; the list follows the order of the dictionary enumeration,
			// grouped by parent.
			foreach (var be in MigBusinessEntity.Deserialize(node))
				foreach (var se in be.ExportEntities)
					list.Add(se as MigExportEntity);

			return list;
		}
	}
}
