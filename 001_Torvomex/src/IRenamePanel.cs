using System;

namespace Torvomex
{
	/// <summary>
	/// A panel of rename options: Rename applies them to a renamer, PreviewChanged tells that
	/// they changed, and BeginUpdate/EndUpdate hold the event back while many change at once.
	/// </summary>
	public interface IRenamePanel
	{
		void Rename(FileRenamer renamer, int index, bool isExtIncluded);
		event EventHandler PreviewChanged;
		void OnPreviewChanged();
		void Reset(bool isUpdatePreview);
		void BeginUpdate();
		void EndUpdate(bool isUpdatePreview);
	}
}
