/*
 * A user control that gathers a search text, a replacement text, a case-sensitivity flag and a
 * choice of occurrence, and hands them to FileRenamer.ReplaceText when Rename is called. Each edit
 * to its controls raises PreviewChanged so the host can rebuild its preview. Notifications are
 * held back while BeginUpdate has set the updating flag. Reset uses that bracket, so clearing four
 * controls produces at most one notification, and only from EndUpdate. The occurrence list is
 * filled from ComboItemLists on Load, and Rename depends on that list having a selection.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Torvomex
{
	public class PanelReplace : System.Windows.Forms.UserControl, IRenamePanel
	{
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.CheckBox cbCaseSensitive;
		private System.Windows.Forms.TextBox tbReplace;
		private System.Windows.Forms.TextBox tbSearch;
		private System.Windows.Forms.ComboBox cbReplaceType;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.ComponentModel.IContainer components;

		public PanelReplace()
		{
			// Required for Windows.Forms Class Composition Designer support
			InitializeComponent();
		}

		// UserControl overrides dispose to clean up the component list.
		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.cbCaseSensitive = new System.Windows.Forms.CheckBox();
			this.cbReplaceType = new System.Windows.Forms.ComboBox();
			this.tbReplace = new System.Windows.Forms.TextBox();
			this.tbSearch = new System.Windows.Forms.TextBox();
			this.label13 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// cbCaseSensitive
			// 
			this.cbCaseSensitive.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cbCaseSensitive.Location = new System.Drawing.Point(8, 64);
			this.cbCaseSensitive.Name = "cbCaseSensitive";
			this.cbCaseSensitive.Size = new System.Drawing.Size(96, 24);
			this.cbCaseSensitive.TabIndex = 3;
			this.cbCaseSensitive.Text = "case sensitive";
			this.toolTip1.SetToolTip(this.cbCaseSensitive, "String search is case sensitive.");
			this.cbCaseSensitive.CheckedChanged += new System.EventHandler(this.generic_Changed);
			// 
			// cbReplaceType
			// 
			this.cbReplaceType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbReplaceType.Location = new System.Drawing.Point(8, 16);
			this.cbReplaceType.Name = "cbReplaceType";
			this.cbReplaceType.Size = new System.Drawing.Size(120, 21);
			this.cbReplaceType.TabIndex = 0;
			this.toolTip1.SetToolTip(this.cbReplaceType, "Which occurrence of text to replace.");
			this.cbReplaceType.SelectedIndexChanged += new System.EventHandler(this.generic_Changed);
			// 
			// tbReplace
			// 
			this.tbReplace.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tbReplace.Location = new System.Drawing.Point(136, 40);
			this.tbReplace.Name = "tbReplace";
			this.tbReplace.Size = new System.Drawing.Size(96, 20);
			this.tbReplace.TabIndex = 2;
			this.tbReplace.Text = "";
			this.toolTip1.SetToolTip(this.tbReplace, "Replace with this text.");
			this.tbReplace.TextChanged += new System.EventHandler(this.generic_Changed);
			// 
			// tbSearch
			// 
			this.tbSearch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tbSearch.Location = new System.Drawing.Point(136, 16);
			this.tbSearch.Name = "tbSearch";
			this.tbSearch.Size = new System.Drawing.Size(96, 20);
			this.tbSearch.TabIndex = 1;
			this.tbSearch.Text = "";
			this.toolTip1.SetToolTip(this.tbSearch, "Text to search.");
			this.tbSearch.TextChanged += new System.EventHandler(this.generic_Changed);
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(104, 40);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(24, 23);
			this.label13.TabIndex = 0;
			this.label13.Text = "with";
			this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.tbReplace);
			this.groupBox1.Controls.Add(this.cbReplaceType);
			this.groupBox1.Controls.Add(this.tbSearch);
			this.groupBox1.Controls.Add(this.label13);
			this.groupBox1.Controls.Add(this.cbCaseSensitive);
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox1.Location = new System.Drawing.Point(4, 4);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(244, 92);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "replace text";
			// 
			// PanelReplace
			// 
			this.Controls.Add(this.groupBox1);
			this.DockPadding.All = 4;
			this.Name = "PanelReplace";
			this.Size = new System.Drawing.Size(252, 160);
			this.Load += new System.EventHandler(this.RenamePanelReplace_Load);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Splices replace into str in place of count characters starting at start. For example,
		/// Replace("abcdef", 2, 2, "X") keeps "ab", drops "cd" and appends "ef", giving "abXef".
		/// Substring throws if start+count exceeds str.Length.
		/// </summary>
		private string Replace(string str, int start, int count, string replace)
		{
			return 	string.Format(
				"{0}{1}{2}", 
				str.Substring(0, start), replace, str.Substring(start+count)
				);
		}

		public void Rename(FileRenamer renamer, int index, bool isExtIncluded)
		{
			// SelectedValue is unboxed straight to RenameType, so the cast succeeds only when the
			// combo holds a selected RenameType value.
			RenameType method = (RenameType)cbReplaceType.SelectedValue;

			renamer.ReplaceText(
				isExtIncluded, method, 
				tbSearch.Text, tbReplace.Text, cbCaseSensitive.Checked
				);
		}
		
		#region IRenamePanel
		public event System.EventHandler PreviewChanged;

		/// <summary>
		/// Raises PreviewChanged only when a handler is attached and no BeginUpdate/EndUpdate
		/// bracket is open.
		/// </summary>
		public void OnPreviewChanged()
		{
			if (PreviewChanged != null  &&  !m_IsUpdating)
				PreviewChanged(this, System.EventArgs.Empty);
		}

		public void Reset(bool isUpdatePreview)
		{
			BeginUpdate();
			cbReplaceType.SelectedIndex = 0;
			tbSearch.Clear();
			tbReplace.Clear();
			cbCaseSensitive.Checked = false;
			EndUpdate(isUpdatePreview);
		}

		/// <summary>
		/// This is a plain flag, not a counter, so nested brackets all end at the first EndUpdate.
		/// </summary>
		bool m_IsUpdating = false;
		public void BeginUpdate()
		{
			m_IsUpdating = true;
		} 
		public void EndUpdate(bool isUpdatePreview)
		{
			m_IsUpdating = false;
			if (isUpdatePreview)
				OnPreviewChanged();
		}
		#endregion

		#region Events
		private void generic_Changed(object sender, System.EventArgs e)
		{
			OnPreviewChanged();
		}
		private void RenamePanelReplace_Load(object sender, System.EventArgs e)
		{
			ComboItemLists.FillComboBox(cbReplaceType, ComboItemLists.ReplaceList);
		}
		#endregion
	}
}
