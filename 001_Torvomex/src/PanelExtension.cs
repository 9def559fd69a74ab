/*
 * Collects a new file extension and an extension case choice, and Rename applies them with the
 * extension change first and the case change second. Text and case changes call OnPreviewChanged,
 * which raises PreviewChanged unless BeginUpdate has set m_IsUpdating. Reset clears both options
 * inside such an update, and EndUpdate can raise a single event.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Torvomex
{
	public class PanelExtension : System.Windows.Forms.UserControl, IRenamePanel
	{
		#region Fields
		private System.Windows.Forms.TextBox tbNewExtension;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.ComboBox cbCase;
		private System.ComponentModel.IContainer components;

		private bool m_IsUpdating = false;
		#endregion

		#region (de)Constructor
		public PanelExtension()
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
			this.tbNewExtension = new System.Windows.Forms.TextBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.cbCase = new System.Windows.Forms.ComboBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// tbNewExtension
			// 
			this.tbNewExtension.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tbNewExtension.Location = new System.Drawing.Point(8, 16);
			this.tbNewExtension.Name = "tbNewExtension";
			this.tbNewExtension.Size = new System.Drawing.Size(96, 20);
			this.tbNewExtension.TabIndex = 0;
			this.tbNewExtension.Text = "";
			this.toolTip1.SetToolTip(this.tbNewExtension, "Change file extension to.");
			this.tbNewExtension.TextChanged += new System.EventHandler(this.tbNewExtension_TextChanged);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.tbNewExtension);
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox1.Location = new System.Drawing.Point(4, 4);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(244, 40);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "change to";
			// 
			// cbCase
			// 
			this.cbCase.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbCase.Location = new System.Drawing.Point(8, 16);
			this.cbCase.Name = "cbCase";
			this.cbCase.Size = new System.Drawing.Size(96, 21);
			this.cbCase.TabIndex = 0;
			this.toolTip1.SetToolTip(this.cbCase, "Change file extension case.");
			this.cbCase.SelectedIndexChanged += new System.EventHandler(this.cbCase_SelectedIndexChanged);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.cbCase);
			this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox2.Location = new System.Drawing.Point(4, 44);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(244, 44);
			this.groupBox2.TabIndex = 1;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "text case";
			// 
			// PanelExtension
			// 
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.DockPadding.All = 4;
			this.Name = "PanelExtension";
			this.Size = new System.Drawing.Size(252, 152);
			this.Load += new System.EventHandler(this.RenamePanelExtension_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion


		#region Methods
		public void Rename(FileRenamer renamer, int index, bool isExtIncluded)
		{
			// An empty box leaves the extension as it is, and any other text is passed on
			// unchanged.
			if( tbNewExtension.Text.Length > 0 )
				renamer.ExtensionChangeTo( tbNewExtension.Text );
			// Index 0 is the choice Reset restores and means no case change; any other entry
			// passes its RenameType value.
			if( cbCase.SelectedIndex != 0 )
				renamer.ExtensionCaseChange( (RenameType)cbCase.SelectedValue );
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
			// Raises nothing while a BeginUpdate/EndUpdate pair, as in Reset, is in progress.
			if(PreviewChangedEvent != null && m_IsUpdating == false)
				PreviewChangedEvent(this, EventArgs.Empty );
		}
		#endregion


		#region Interface IRenamePanel 
		public void Reset(bool isUpdatePreview)
		{
			BeginUpdate();
			tbNewExtension.Clear();
			// Setting index 0 fires cbCase_SelectedIndexChanged, which stays silent because the
			// update flag is set.
			cbCase.SelectedIndex = 0;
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
		private void cbCase_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			OnPreviewChanged();
		}

		private void cbExtIsName_CheckedChanged(object sender, System.EventArgs e)
		{
		}

		private void tbNewExtension_TextChanged(object sender, System.EventArgs e)
		{
			OnPreviewChanged();
		}

		private void RenamePanelExtension_Load(object sender, System.EventArgs e)
		{
			// Fills the combo from a copy of the CaseList array instead of from the shared array
			// itself.
			ComboItemLists.FillComboBox( cbCase, (ComboItem[])ComboItemLists.CaseList.Clone() );
		}
		#endregion
	}
}
