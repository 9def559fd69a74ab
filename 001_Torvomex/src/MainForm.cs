/*
 * The main window: a FileListBox to browse folders, the list of the browsed folder's files with
 * one FileRenamer each (old name, new name, status), and the six rename panels on tabs inside a
 * BorderControl. Any panel's PreviewChanged recomputes every new name; Rename renames the files,
 * Reset restores every panel's defaults. The trial check runs first: an expired trial or an
 * invalid serial leaves renaming refused.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Common;
using ESELLERATECONTROL350Lib;

namespace Torvomex
{
	public class MainForm : System.Windows.Forms.Form
	{
		private Torvomex.FileListBox fileListBox;
		private System.Windows.Forms.ListView lvFiles;
		private System.Windows.Forms.ColumnHeader chOldName;
		private System.Windows.Forms.ColumnHeader chNewName;
		private System.Windows.Forms.ColumnHeader chStatus;
		private Common.BorderControl borderControl;
		private System.Windows.Forms.TabControl tabPanels;
		private System.Windows.Forms.CheckBox cbIncludeExt;
		private System.Windows.Forms.Button btnRename;
		private System.Windows.Forms.Button btnReset;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Panels run in this order in UpdatePreview, and each sees the previous panel's result.
		/// The names array below must match it entry for entry.
		/// </summary>
		private IRenamePanel[] m_Panels;
		/// <summary>
		/// One FileRenamer per File item of the folder. Its position is the index handed to every
		/// panel.
		/// </summary>
		private ArrayList m_Renamers = new ArrayList();
		/// <summary>
		/// Set only by CheckTrial; btnRename_Click refuses while it is false.
		/// </summary>
		private bool m_IsRenameAllowed;
		/// <summary>
		/// True only while RefreshFolder runs after a rename.
		/// </summary>
		private bool m_IsRenaming;

		public MainForm()
		{
			InitializeComponent();

			m_Panels = new IRenamePanel[] {
				new PanelCase(), new PanelReplace(), new PanelDelete(),
				new PanelSpace(), new PanelExtension(), new PanelAuto() };
			// Entry i titles the tab of m_Panels[i], so both arrays need the same length.
			string[] names = { "Case", "Replace", "Delete", "Space", "Extension", "Auto Number" };
			for (int i = 0; i < m_Panels.Length; i++)
			{
				TabPage page = new TabPage(names[i]);
				Control panel = (Control)m_Panels[i];
				panel.Dock = DockStyle.Fill;
				page.Controls.Add(panel);
				this.tabPanels.TabPages.Add(page);
				m_Panels[i].PreviewChanged += new EventHandler(this.panel_PreviewChanged);
			}

			// Called after InitializeComponent so that the title it sets replaces the plain
			// product name.
			CheckTrial();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.fileListBox = new Torvomex.FileListBox();
			this.lvFiles = new System.Windows.Forms.ListView();
			this.chOldName = new System.Windows.Forms.ColumnHeader();
			this.chNewName = new System.Windows.Forms.ColumnHeader();
			this.chStatus = new System.Windows.Forms.ColumnHeader();
			this.borderControl = new Common.BorderControl();
			this.tabPanels = new System.Windows.Forms.TabControl();
			this.cbIncludeExt = new System.Windows.Forms.CheckBox();
			this.btnRename = new System.Windows.Forms.Button();
			this.btnReset = new System.Windows.Forms.Button();
			this.borderControl.SuspendLayout();
			this.SuspendLayout();
			// 
			// fileListBox
			// 
			this.fileListBox.Location = new System.Drawing.Point(8, 8);
			this.fileListBox.Name = "fileListBox";
			this.fileListBox.Size = new System.Drawing.Size(200, 450);
			this.fileListBox.TabIndex = 0;
			this.fileListBox.PathChanged += new System.EventHandler(this.fileListBox_PathChanged);
			// 
			// lvFiles
			// 
			this.lvFiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.chOldName, this.chNewName, this.chStatus});
			this.lvFiles.FullRowSelect = true;
			this.lvFiles.Location = new System.Drawing.Point(216, 8);
			this.lvFiles.Name = "lvFiles";
			this.lvFiles.Size = new System.Drawing.Size(560, 220);
			this.lvFiles.TabIndex = 1;
			this.lvFiles.View = System.Windows.Forms.View.Details;
			this.chOldName.Text = "Old Name";
			this.chOldName.Width = 210;
			this.chNewName.Text = "New Name";
			this.chNewName.Width = 210;
			this.chStatus.Text = "Status";
			this.chStatus.Width = 120;
			// 
			// borderControl
			// 
			this.borderControl.Controls.Add(this.tabPanels);
			this.borderControl.Location = new System.Drawing.Point(216, 236);
			this.borderControl.Name = "borderControl";
			this.borderControl.Size = new System.Drawing.Size(560, 190);
			this.borderControl.TabIndex = 2;
			// 
			// tabPanels
			// 
			this.tabPanels.Location = new System.Drawing.Point(6, 6);
			this.tabPanels.Name = "tabPanels";
			this.tabPanels.Size = new System.Drawing.Size(548, 178);
			this.tabPanels.TabIndex = 0;
			// 
			// cbIncludeExt
			// 
			this.cbIncludeExt.Location = new System.Drawing.Point(216, 434);
			this.cbIncludeExt.Name = "cbIncludeExt";
			this.cbIncludeExt.Size = new System.Drawing.Size(140, 24);
			this.cbIncludeExt.TabIndex = 3;
			this.cbIncludeExt.Text = "Include extension";
			this.cbIncludeExt.CheckedChanged += new System.EventHandler(this.panel_PreviewChanged);
			// 
			// btnRename
			// 
			this.btnRename.Location = new System.Drawing.Point(616, 434);
			this.btnRename.Name = "btnRename";
			this.btnRename.Size = new System.Drawing.Size(75, 24);
			this.btnRename.TabIndex = 4;
			this.btnRename.Text = "Rename";
			this.btnRename.Click += new System.EventHandler(this.btnRename_Click);
			// 
			// btnReset
			// 
			this.btnReset.Location = new System.Drawing.Point(701, 434);
			this.btnReset.Name = "btnReset";
			this.btnReset.Size = new System.Drawing.Size(75, 24);
			this.btnReset.TabIndex = 5;
			this.btnReset.Text = "Reset";
			this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
			// 
			// MainForm
			// 
			this.ClientSize = new System.Drawing.Size(784, 466);
			this.Controls.Add(this.fileListBox);
			this.Controls.Add(this.lvFiles);
			this.Controls.Add(this.borderControl);
			this.Controls.Add(this.cbIncludeExt);
			this.Controls.Add(this.btnRename);
			this.Controls.Add(this.btnReset);
			this.Name = "MainForm";
			this.Text = ProductData.Name;
			this.Load += new System.EventHandler(this.MainForm_Load);
			this.borderControl.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		private void CheckTrial()
		{
			// On the first run there is no serial, so a trial is created and stored.
			SerialNumber serial = SerialNumberIoRegistry.Read(ProductData.RegistrySubKey);
			if (serial == null)
			{
				serial = SerialNumber.CreateTrial();
				SerialNumberIoRegistry.Write(ProductData.RegistrySubKey, serial);
			}
			// A valid serial passes here. A trial passes too, and is then also held to its days
			// left below.
			m_IsRenameAllowed = serial.IsTrialOrValid(new eSellerClass(), ProductData.PublisherKey, ProductData.RegCodePrefixList);
			string title = ProductData.Name + " " + ProductData.Version;
			if (!m_IsRenameAllowed)
			{
				title += " - Serial number not valid";
			}
			else if (serial.IsTrial())
			{
				int daysLeft = serial.DaysLeft(ProductData.TotalEvaluationDays);
				// A trial with 0 days left is refused and titled "Evaluation period expired".
				m_IsRenameAllowed = daysLeft > 0;
				title += daysLeft > 0 ? string.Format(" - Evaluation: {0} days left", daysLeft) : " - Evaluation period expired";
			}
			this.Text = title;
		}

		private void MainForm_Load(object sender, System.EventArgs e)
		{
			// Each panel fills its lists on its own Load, which comes when its tab is first shown
			for (int i = this.tabPanels.TabCount - 1; i >= 0; i--)
				this.tabPanels.SelectedIndex = i;
			// Set after the tab loop, so every panel has filled its lists before the first
			// preview.
			this.fileListBox.Path = Environment.CurrentDirectory;
		}

		private void fileListBox_PathChanged(object sender, System.EventArgs e)
		{
			// Without this return, a refresh after renaming would replace the renamers and lose
			// their statuses.
			if (m_IsRenaming)
				return;
			// Drive, parent and folder items are skipped; only files get renamers.
			m_Renamers.Clear();
			foreach (ListViewItem item in this.fileListBox.Items)
			{
				if (FileListBox.GetFileType(item) == FileType.File)
					m_Renamers.Add(new FileRenamer(this.fileListBox.Path, item.Text));
			}
			UpdatePreview();
		}

		private void panel_PreviewChanged(object sender, System.EventArgs e)
		{
			UpdatePreview();
		}

		private void UpdatePreview()
		{
			for (int i = 0; i < m_Renamers.Count; i++)
			{
				FileRenamer renamer = (FileRenamer)m_Renamers[i];
				// Each preview starts again from the old name, rather than applying the panels to
				// the last preview's new name.
				renamer.Reset();
				foreach (IRenamePanel panel in m_Panels)
					panel.Rename(renamer, i, this.cbIncludeExt.Checked);
			}
			ShowRenamers();
		}

		private void ShowRenamers()
		{
			this.lvFiles.BeginUpdate();
			this.lvFiles.Items.Clear();
			foreach (FileRenamer renamer in m_Renamers)
			{
				ListViewItem item = new ListViewItem(new string[] {
					renamer.OldName.Name, renamer.NewName.Name, renamer.StatusMessage });
				// Without this, the sub-item's ForeColor is ignored and the row's colour is used.
				item.UseItemStyleForSubItems = false;
				item.SubItems[2].ForeColor = renamer.StatusColor;
				this.lvFiles.Items.Add(item);
			}
			// BeginUpdate and EndUpdate hold back the repaint until every row is added.
			this.lvFiles.EndUpdate();
		}

		private void btnRename_Click(object sender, System.EventArgs e)
		{
			if (!m_IsRenameAllowed)
			{
				MessageBox.Show(this, string.Format("Renaming is disabled: the evaluation period has expired or the serial number is not valid. Please register at {0}", ProductData.HomePageUrl),
					ProductData.Name, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			// Each renamer tries its own rename and keeps its status, so one failure does not stop
			// the rest.
			foreach (FileRenamer renamer in m_Renamers)
				renamer.DoRename();
			// The folder list shows the new names, while the renamers keep this rename's statuses
			m_IsRenaming = true;
			this.fileListBox.RefreshFolder();
			m_IsRenaming = false;
			// Only redraws. UpdatePreview would call Reset on each renamer and recompute the
			// preview.
			ShowRenamers();
		}

		private void btnReset_Click(object sender, System.EventArgs e)
		{
			// Each panel's Reset brackets its changes in its own BeginUpdate and EndUpdate; with
			// false, none raises PreviewChanged, and the preview is recomputed once here.
			foreach (IRenamePanel panel in m_Panels)
				panel.Reset(false);
			UpdatePreview();
		}
	}
}
