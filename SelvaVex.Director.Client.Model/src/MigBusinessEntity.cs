/*
 * These types rebuild a two-level tree of business entities and their export entities from a flat
 * XML list. Each child element is one export entity that carries its parent's ID and name.
 * Deserialize groups the rows by parent ID into MigBusinessEntity objects and attaches a
 * MigExportEntity for each row. The base-class members then look up children by their entity ID.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace SelvaVex.Director.Client.Model
{
	public class MigBusinessEntity : MigBusinessEntityBase
	{
		private Guid _id;
		private string _name;
		/// <summary>
		/// Export entities keyed by their EntityID; the indexer throws KeyNotFoundException for an
		/// unknown ID, while ContainsExportEntity and TryGetExportEntity let callers test first.
		/// </summary>
		private Dictionary<Guid, MigExportEntity> _subClasses;
		
		internal MigBusinessEntity(Guid id, string name)
		{
			_id = id;
			_name = name;
			_subClasses = new Dictionary<Guid, MigExportEntity>();
		}

		public override Guid ID
		{
			get { return _id; }
		}

		public override string Name
		{
			get { return _name; }
		}

		public override IEnumerable<MigExportEntityBase> ExportEntities
		{
			// Yields lazily from the live dictionary, so enumerating while an entity is being
			// added throws.
			get { foreach (var item in _subClasses.Values) yield return item; }
		}

		public override MigExportEntityBase this[Guid subClassID]
		{
			get { return _subClasses[subClassID]; }
		}

		public override bool ContainsExportEntity(Guid subClassID)
		{
			return _subClasses.ContainsKey(subClassID);
		}

		public override bool TryGetExportEntity(Guid subClassID, out MigExportEntityBase subClass)
		{
			MigExportEntity value;
			if (_subClasses.TryGetValue(subClassID, out value))
			{
				subClass = value;
				return true;
			}

			subClass = null;
			return false;
		}

		internal static IEnumerable<MigBusinessEntity> Deserialize(XmlNode node)
		{
			var entities = new Dictionary<Guid, MigBusinessEntity>();
			// Non-element children such as text or comments are skipped. A missing
			// businessEntityID attribute reads as an empty string, and new Guid then throws
			// FormatException.
			foreach (var item in node.ChildNodes)
			{
				var el = item as XmlElement;
				if (el != null)
				{
					var id = new Guid(el.GetAttribute("businessEntityID"));
					var name = el.GetAttribute("businessEntityName");
					MigBusinessEntity entity;
					// Rows that share a business entity ID reuse the first entity created, so the
					// name comes from the first row with that ID and later names are ignored.
					if (!entities.TryGetValue(id, out entity))
						entities.Add(id, entity = new MigBusinessEntity(id, name));

					var subClass = new MigExportEntity(el, entity);
					entity._AddExportEntity(subClass);
				}
			}
			
			return entities.Values;
		}

		private void _AddExportEntity(MigExportEntity subClass)
		{
			// Dictionary.Add throws ArgumentException when one business entity receives two rows
			// with the same entityID.
			_subClasses.Add(subClass.EntityID, subClass);
		}
	}
}
