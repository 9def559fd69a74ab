/*
 * Collects delete options and applies them in Rename, which passes the counted-letter, bracket and
 * extra-space settings to the renamer in that order. Each option change ends in OnPreviewChanged,
 * which raises PreviewChanged unless m_IsUpdating is set. Reset sets that flag through BeginUpdate
 * while it restores defaults, so the control events stay silent, and EndUpdate clears it and can
 * raise one event. The position combo is filled on Load, and its selection decides which of three
 * overlapping inputs is on top.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Torvomex
{
	public class PanelDelete : System.Windows.Forms.UserControl, IRenamePanel
	{
		#region Fields
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.CheckBox cbRemoveCurly;
		private System.Windows.Forms.CheckBox cbRemoveSquare;
		private System.Windows.Forms.CheckBox cbRemoveParen;
		private System.Windows.Forms.CheckBox cbRemoveSpacesAll;
		private System.Windows.Forms.CheckBox cbRemoveSpacesStart;
		private System.Windows.Forms.CheckBox cbRemoveSpacesEnd;
		private System.Windows.Forms.TextBox tbCountLetters;
		private System.Windows.Forms.ComboBox cbPositionType;
		private System.Windows.Forms.Label lbFileName;
		private System.Windows.Forms.TextBox tbColumn;
		private System.Windows.Forms.TextBox tbSearch;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.CheckBox cbCaseSensitive;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// True between BeginUpdate and EndUpdate; while it is set, OnPreviewChanged raises
		/// nothing.
		/// </summary>
		private bool m_IsUpdating = false;
		#endregion

		#region (de)Constructor
		public PanelDelete()
		{
			InitializeComponent();
		}
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.label16 = new System.Windows.Forms.Label();
			this.cbPositionType = new System.Windows.Forms.ComboBox();
			this.tbCountLetters = new System.Windows.Forms.TextBox();
			this.lbFileName = new System.Windows.Forms.Label();
			this.tbColumn = new System.Windows.Forms.TextBox();
			this.cbRemoveCurly = new System.Windows.Forms.CheckBox();
			this.cbRemoveSquare = new System.Windows.Forms.CheckBox();
			this.cbRemoveParen = new System.Windows.Forms.CheckBox();
			this.cbRemoveSpacesStart = new System.Windows.Forms.CheckBox();
			this.cbRemoveSpacesEnd = new System.Windows.Forms.CheckBox();
			this.cbRemoveSpacesAll = new System.Windows.Forms.CheckBox();
			this.tbSearch = new System.Windows.Forms.TextBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.cbCaseSensitive = new System.Windows.Forms.CheckBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.SuspendLayout();
			// 
			// label16
			// 
			this.label16.Location = new System.Drawing.Point(64, 16);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(40, 23);
			this.label16.TabIndex = 0;
			this.label16.Text = "letters";
			this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cbPositionType
			// 
			this.cbPositionType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbPositionType.Location = new System.Drawing.Point(8, 40);
			this.cbPositionType.Name = "cbPositionType";
			this.cbPositionType.Size = new System.Drawing.Size(96, 21);
			this.cbPositionType.TabIndex = 1;
			this.toolTip1.SetToolTip(this.cbPositionType, "Remove position.");
			this.cbPositionType.Click += new System.EventHandler(this.cbPositionType_SelectedIndexChanged);
			this.cbPositionType.SelectedIndexChanged += new System.EventHandler(this.cbPositionType_SelectedIndexChanged);
			// 
			// tbCountLetters
			// 
			this.tbCountLetters.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tbCountLetters.Location = new System.Drawing.Point(8, 16);
			this.tbCountLetters.Name = "tbCountLetters";
			this.tbCountLetters.Size = new System.Drawing.Size(48, 20);
			this.tbCountLetters.TabIndex = 0;
			this.tbCountLetters.Text = "0";
			this.toolTip1.SetToolTip(this.tbCountLetters, "How many letters to remove.");
			this.tbCountLetters.TextChanged += new System.EventHandler(this.generic_Changed);
			// 
			// lbFileName
			// 
			this.lbFileName.Location = new System.Drawing.Point(112, 40);
			this.lbFileName.Name = "lbFileName";
			this.lbFileName.Size = new System.Drawing.Size(56, 23);
			this.lbFileName.TabIndex = 0;
			this.lbFileName.Text = "file name";
			this.lbFileName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tbColumn
			// 
			this.tbColumn.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tbColumn.Location = new System.Drawing.Point(112, 40);
			this.tbColumn.Name = "tbColumn";
			this.tbColumn.Size = new System.Drawing.Size(56, 20);
			this.tbColumn.TabIndex = 3;
			this.tbColumn.Text = "0";
			this.toolTip1.SetToolTip(this.tbColumn, "Column number.");
			this.tbColumn.TextChanged += new System.EventHandler(this.generic_Changed);
			// 
			// cbRemoveCurly
			// 
			this.cbRemoveCurly.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cbRemoveCurly.Location = new System.Drawing.Point(160, 16);
			this.cbRemoveCurly.Name = "cbRemoveCurly";
			this.cbRemoveCurly.Size = new System.Drawing.Size(80, 20);
			this.cbRemoveCurly.TabIndex = 2;
			this.cbRemoveCurly.Text = "between { }";
			this.toolTip1.SetToolTip(this.cbRemoveCurly, "Remove text between curly brackets.");
			this.cbRemoveCurly.CheckedChanged += new System.EventHandler(this.generic_Changed);
			// 
			// cbRemoveSquare
			// 
			this.cbRemoveSquare.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cbRemoveSquare.Location = new System.Drawing.Point(80, 16);
			this.cbRemoveSquare.Name = "cbRemoveSquare";
			this.cbRemoveSquare.Size = new System.Drawing.Size(80, 20);
			this.cbRemoveSquare.TabIndex = 1;
			this.cbRemoveSquare.Text = "between [ ]";
			this.toolTip1.SetToolTip(this.cbRemoveSquare, "Remove text between square brackets.");
			this.cbRemoveSquare.CheckedChanged += new System.EventHandler(this.generic_Changed);
			// 
			// cbRemoveParen
			// 
			this.cbRemoveParen.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cbRemoveParen.Location = new System.Drawing.Point(8, 16);
			this.cbRemoveParen.Name = "cbRemoveParen";
			this.cbRemoveParen.Size = new System.Drawing.Size(80, 20);
			this.cbRemoveParen.TabIndex = 0;
			this.cbRemoveParen.Text = "between ( )";
			this.toolTip1.SetToolTip(this.cbRemoveParen, "Remove text between parenthesis.");
			this.cbRemoveParen.CheckedChanged += new System.EventHandler(this.generic_Changed);
			// 
			// cbRemoveSpacesStart
			// 
			this.cbRemoveSpacesStart.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cbRemoveSpacesStart.Location = new System.Drawing.Point(104, 16);
			this.cbRemoveSpacesStart.Name = "cbRemoveSpacesStart";
			this.cbRemoveSpacesStart.Size = new System.Drawing.Size(48, 20);
			this.cbRemoveSpacesStart.TabIndex = 2;
			this.cbRemoveSpacesStart.Text = "start";
			this.toolTip1.SetToolTip(this.cbRemoveSpacesStart, "Remove spaces at the end.");
			this.cbRemoveSpacesStart.CheckedChanged += new System.EventHandler(this.generic_Changed);
			// 
			// cbRemoveSpacesEnd
			// 
			this.cbRemoveSpacesEnd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cbRemoveSpacesEnd.Location = new System.Drawing.Point(56, 16);
			this.cbRemoveSpacesEnd.Name = "cbRemoveSpacesEnd";
			this.cbRemoveSpacesEnd.Size = new System.Drawing.Size(40, 20);
			this.cbRemoveSpacesEnd.TabIndex = 1;
			this.cbRemoveSpacesEnd.Text = "end";
			this.toolTip1.SetToolTip(this.cbRemoveSpacesEnd, "Remove spaces from the beginning.");
			this.cbRemoveSpacesEnd.CheckedChanged += new System.EventHandler(this.generic_Changed);
			// 
			// cbRemoveSpacesAll
			// 
			this.cbRemoveSpacesAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cbRemoveSpacesAll.Location = new System.Drawing.Point(8, 16);
			this.cbRemoveSpacesAll.Name = "cbRemoveSpacesAll";
			this.cbRemoveSpacesAll.Size = new System.Drawing.Size(32, 20);
			this.cbRemoveSpacesAll.TabIndex = 0;
			this.cbRemoveSpacesAll.Text = "all";
			this.toolTip1.SetToolTip(this.cbRemoveSpacesAll, "Remaove all extra spaces.");
			this.cbRemoveSpacesAll.CheckedChanged += new System.EventHandler(this.cbRemoveSpacesAll_CheckedChanged);
			// 
			// tbSearch
			// 
			this.tbSearch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tbSearch.Location = new System.Drawing.Point(112, 40);
			this.tbSearch.Name = "tbSearch";
			this.tbSearch.Size = new System.Drawing.Size(56, 20);
			this.tbSearch.TabIndex = 2;
			this.tbSearch.Text = "";
			this.toolTip1.SetToolTip(this.tbSearch, "Text to search.");
			this.tbSearch.TextChanged += new System.EventHandler(this.generic_Changed);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.cbCaseSensitive);
			this.groupBox1.Controls.Add(this.label16);
			this.groupBox1.Controls.Add(this.tbCountLetters);
			this.groupBox1.Controls.Add(this.cbPositionType);
			this.groupBox1.Controls.Add(this.lbFileName);
			this.groupBox1.Controls.Add(this.tbSearch);
			this.groupBox1.Controls.Add(this.tbColumn);
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox1.Location = new System.Drawing.Point(4, 4);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(244, 68);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "delete";
			// 
			// cbCaseSensitive
			// 
			this.cbCaseSensitive.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cbCaseSensitive.Location = new System.Drawing.Point(176, 24);
			this.cbCaseSensitive.Name = "cbCaseSensitive";
			this.cbCaseSensitive.Size = new System.Drawing.Size(64, 26);
			this.cbCaseSensitive.TabIndex = 4;
			this.cbCaseSensitive.Text = "case sensitive";
			this.toolTip1.SetToolTip(this.cbCaseSensitive, "Text search is case sensitive.");
			this.cbCaseSensitive.Visible = false;
			this.cbCaseSensitive.CheckedChanged += new System.EventHandler(this.generic_Changed);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.cbRemoveCurly);
			this.groupBox2.Controls.Add(this.cbRemoveSquare);
			this.groupBox2.Controls.Add(this.cbRemoveParen);
			this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox2.Location = new System.Drawing.Point(4, 72);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(244, 40);
			this.groupBox2.TabIndex = 1;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "delete text";
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.cbRemoveSpacesStart);
			this.groupBox3.Controls.Add(this.cbRemoveSpacesEnd);
			this.groupBox3.Controls.Add(this.cbRemoveSpacesAll);
			this.groupBox3.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.groupBox3.Location = new System.Drawing.Point(4, 112);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(244, 40);
			this.groupBox3.TabIndex = 2;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "delete extra spaces";
			// 
			// PanelDelete
			// 
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.DockPadding.All = 4;
			this.Name = "PanelDelete";
			this.Size = new System.Drawing.Size(252, 160);
			this.Load += new System.EventHandler(this.RenamePanelRemove_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion


		#region Methods
		/// <summary>
		/// Turns box text into an int, giving -1 when Convert.ToInt32 throws; for example "3" gives
		/// 3, while "abc" or "" gives -1.
		/// </summary>
		private int TryParse(string str)
		{
			int ret = -1;
			try
			{
				ret = Convert.ToInt32( str );
			}
			catch( Exception )
			{
			}
			return ret;
		}

		/// <summary>
		/// Reads every option straight from the controls at call time, and index is not read. The
		/// three renamer calls always run in this order on the same renamer.
		/// </summary>
		public void Rename(FileRenamer renamer, int index, bool isExtIncluded)
		{
			int countLetters = TryParse( tbCountLetters.Text );
			int column = TryParse( tbColumn.Text );
			
			// SelectedValue holds the RenameType items filled in on Load; the unboxing cast throws
			// if nothing is selected yet.
			RenameType posType = (RenameType)cbPositionType.SelectedValue;
			renamer.DeleteCountedLetters( isExtIncluded, countLetters, posType, column, tbSearch.Text, cbCaseSensitive.Checked );

			bool paren = false;
			bool square = false;
			bool curly = false;
			if( cbRemoveParen.Checked ) paren = true;
			if( cbRemoveSquare.Checked ) square = true;
			if( cbRemoveCurly.Checked ) curly = true;

			renamer.DeleteTextBetween( isExtIncluded, paren, square, curly );

			bool all = false;
			bool end = false;
			bool start = false;
			if( cbRemoveSpacesAll.Checked ) all = true;
			// When "all" is checked, end and start are disabled, so their ticks are ignored even
			// if still set.
			if( cbRemoveSpacesEnd.Enabled && cbRemoveSpacesEnd.Checked ) end = true;
			if( cbRemoveSpacesStart.Enabled && cbRemoveSpacesStart.Checked ) start = true;

			renamer.DeleteExtraSpaces( isExtIncluded, all, end, start );
		}
		#endregion


		#region Events
		private EventHandler PreviewChangedEvent;
		public event System.EventHandler PreviewChanged
		{	
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { PreviewChangedEvent += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { PreviewChangedEvent -= value; }
		}
		public void OnPreviewChanged()
		{
			if(PreviewChangedEvent != null && m_IsUpdating == false)
				PreviewChangedEvent(this, EventArgs.Empty );
		}
		#endregion


		#region Interface IRenamePanel 
		public void Reset(bool isUpdatePreview)
		{
			// Silences the preview event for each change below, including the unchecking of "all",
			// whose handler also re-enables start and end.
			BeginUpdate();
			tbCountLetters.Text = "0";
			cbPositionType.SelectedIndex = 0;
			tbColumn.Text = "0";
			tbSearch.Clear();
			cbRemoveParen.Checked = false;
			cbRemoveSquare.Checked = false;
			cbRemoveCurly.Checked = false;
			cbRemoveSpacesAll.Checked = false;
			cbRemoveSpacesEnd.Checked = false;
			cbRemoveSpacesStart.Checked = false;
			// Raises at most one preview event, and only when isUpdatePreview is true.
			EndUpdate(isUpdatePreview);
		}

		public void BeginUpdate()
		{
			m_IsUpdating = true;
		}
		public void EndUpdate(bool isUpdatePreview)
		{
			m_IsUpdating = false;
			if( isUpdatePreview ) OnPreviewChanged();
		}
		#endregion


		#region Events
		private void generic_Changed(object sender, System.EventArgs e)
		{
			OnPreviewChanged();
		}

		/// <summary>
		/// Start and end stay disabled while "all" is checked, because Rename ignores them then.
		/// </summary>
		private void cbRemoveSpacesAll_CheckedChanged(object sender, System.EventArgs e)
		{
			cbRemoveSpacesEnd.Enabled = !cbRemoveSpacesAll.Checked;
			cbRemoveSpacesStart.Enabled = !cbRemoveSpacesAll.Checked;
			OnPreviewChanged();
		}

		/// <summary>
		/// lbFileName, tbColumn and tbSearch share one spot, so BringToFront shows the one that
		/// fits the position type. The case option shows only for text search.
		/// </summary>
		private void cbPositionType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			RenameType posType = (RenameType)cbPositionType.SelectedValue;
			if( posType == RenameType.Start || posType == RenameType.End )
			{
				this.lbFileName.BringToFront();
				this.cbCaseSensitive.Visible = false;
			}
			else if( posType == RenameType.Column )
			{
				this.tbColumn.BringToFront();
				this.cbCaseSensitive.Visible = false;
			}
			else if( posType == RenameType.BeforeText || posType == RenameType.AfterText )
			{
				this.tbSearch.BringToFront();
				this.cbCaseSensitive.Visible = true;
			}

			OnPreviewChanged();
		}

		private void RenamePanelRemove_Load(object sender, System.EventArgs e)
		{
			// The combo gets its RenameType items here, which Rename and the selection handler
			// both cast from SelectedValue.
			ComboItemLists.FillComboBox( cbPositionType, ComboItemLists.RemoveList );
		}
		#endregion
	}
}
