namespace Torvomex
{
	/// <summary>
	/// The state of a FileRenamer's new name; DoRename renames only on PreviewOk or Warning.
	/// </summary>
	public enum StatusLevelType
	{
		None,
		PreviewOk,
		Warning,
		Error,
		Success
	}
}
