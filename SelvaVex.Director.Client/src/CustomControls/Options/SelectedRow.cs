namespace SelvaVex.Director.Client.CustomControls.Options {
	/// <summary>
	/// One option as the edit dialog shows it, taken from a master or track option row.
	/// </summary>
	public class SelectedRow {
		public SelectedRow(string value, string overriddenValue, string name, string type, string description, bool canOverride, bool overridden) {
			Value = value;
			OverriddenValue = overriddenValue;
			Name = name;
			Type = type;
			Description = description;
			CanOverride = canOverride;
			Overridden = overridden;
		}

		public string Value { get; private set; }
		public string OverriddenValue { get; private set; }
		public string Name { get; private set; }
		public string Type { get; private set; }
		public string Description { get; private set; }
		public bool CanOverride { get; private set; }
		public bool Overridden { get; private set; }
	}
}
