namespace Torvomex
{
	/// <summary>
	/// What an item of the FileListBox stands for.
	/// </summary>
	public enum FileType
	{
		Drive,
		Parent,
		Folder,
		File
	}
}
