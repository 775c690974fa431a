namespace Gardanor.Xml
{
	/// <summary>
	/// Image index of a tree node (OPCTag.cs: ForeignNodes for the detail lines of a field).
	/// </summary>
	public enum TreeIcons
	{
		ForeignNodes
	}

	/// <summary>
	/// Kind of a tag; SceneTag.TagType starts as Scene.
	/// </summary>
	public enum PluginTagType
	{
		Scene
	}

	/// <summary>
	/// Access kind of a field, numbered as FieldTypes (FieldTypeHelper_old.GetTypeIndex).
	/// </summary>
	public enum FieldType
	{
		EventIn,
		EventOut,
		ExposedField,
		Field
	}
}
