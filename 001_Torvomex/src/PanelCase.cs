/*
 * Holds the user's file-name case options and applies them to a FileRenamer when Rename is called.
 * Each option change raises PreviewChanged so the host can refresh its preview. BeginUpdate and
 * EndUpdate bracket batch changes: while updating, OnPreviewChanged raises nothing, and EndUpdate
 * can then raise a single refresh. The case list is filled in the Load handler, so the combo has
 * no items until the control first loads.
 */
namespace Torvomex
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	public class PanelCase : System.Windows.Forms.UserControl,IRenamePanel
	{
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.ComboBox cbCase;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.CheckBox cbCustomWords;
		private System.Windows.Forms.CheckBox cbEnglishWords;
		private System.Windows.Forms.CheckBox cbSkip1stWord;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Set by BeginUpdate and cleared by EndUpdate; while true, OnPreviewChanged is silent.
		/// </summary>
		private bool m_IsUpdating = false;
		public PanelCase()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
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

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.cbCase = new System.Windows.Forms.ComboBox();
			this.cbCustomWords = new System.Windows.Forms.CheckBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.cbSkip1stWord = new System.Windows.Forms.CheckBox();
			this.button1 = new System.Windows.Forms.Button();
			this.cbEnglishWords = new System.Windows.Forms.CheckBox();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.cbCase);
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox1.Location = new System.Drawing.Point(4, 4);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(244, 44);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "text case";
			// 
			// cbCase
			// 
			this.cbCase.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbCase.Location = new System.Drawing.Point(8, 16);
			this.cbCase.Name = "cbCase";
			this.cbCase.Size = new System.Drawing.Size(112, 21);
			this.cbCase.TabIndex = 0;
			this.toolTip1.SetToolTip(this.cbCase, "Change file name case.");
			this.cbCase.SelectedIndexChanged += new System.EventHandler(this.generic_Changed);
			// 
			// cbCustomWords
			// 
			this.cbCustomWords.Enabled = false;
			this.cbCustomWords.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cbCustomWords.Location = new System.Drawing.Point(120, 40);
			this.cbCustomWords.Name = "cbCustomWords";
			this.cbCustomWords.Size = new System.Drawing.Size(96, 20);
			this.cbCustomWords.TabIndex = 2;
			this.cbCustomWords.Text = "custom words";
			this.toolTip1.SetToolTip(this.cbCustomWords, "Use custom word casing list.");
			this.cbCustomWords.Visible = false;
			this.cbCustomWords.CheckedChanged += new System.EventHandler(this.words_CheckedChanged);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.cbSkip1stWord);
			this.groupBox2.Controls.Add(this.button1);
			this.groupBox2.Controls.Add(this.cbEnglishWords);
			this.groupBox2.Controls.Add(this.cbCustomWords);
			this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox2.Location = new System.Drawing.Point(4, 48);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(244, 64);
			this.groupBox2.TabIndex = 1;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "special word case";
			// 
			// cbSkip1stWord
			// 
			this.cbSkip1stWord.Checked = true;
			this.cbSkip1stWord.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbSkip1stWord.Enabled = false;
			this.cbSkip1stWord.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cbSkip1stWord.Location = new System.Drawing.Point(8, 40);
			this.cbSkip1stWord.Name = "cbSkip1stWord";
			this.cbSkip1stWord.Size = new System.Drawing.Size(96, 20);
			this.cbSkip1stWord.TabIndex = 1;
			this.cbSkip1stWord.Text = "skip 1st word";
			this.toolTip1.SetToolTip(this.cbSkip1stWord, "Do not special case the 1st word.");
			this.cbSkip1stWord.CheckedChanged += new System.EventHandler(this.generic_Changed);
			// 
			// button1
			// 
			this.button1.Enabled = false;
			this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button1.Location = new System.Drawing.Point(208, 40);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(32, 20);
			this.button1.TabIndex = 3;
			this.button1.Text = "edit";
			this.toolTip1.SetToolTip(this.button1, "Edit your custom word casing list.");
			this.button1.Visible = false;
			this.button1.MouseEnter += new System.EventHandler(this.button1_MouseEnter);
			this.button1.MouseLeave += new System.EventHandler(this.button1_MouseLeave);
			// 
			// cbEnglishWords
			// 
			this.cbEnglishWords.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cbEnglishWords.Location = new System.Drawing.Point(8, 16);
			this.cbEnglishWords.Name = "cbEnglishWords";
			this.cbEnglishWords.Size = new System.Drawing.Size(176, 20);
			this.cbEnglishWords.TabIndex = 0;
			this.cbEnglishWords.Text = "short words / roman numerals";
			this.cbEnglishWords.CheckedChanged += new System.EventHandler(this.words_CheckedChanged);
			// 
			// PanelCase
			// 
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.DockPadding.All = 4;
			this.Name = "PanelCase";
			this.Size = new System.Drawing.Size(252, 152);
			this.Load += new System.EventHandler(this.RenamePanelCase_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#region IRenamePanel Members

		/// <summary>
		/// Index 0 of cbCase means no case change; any other selection's SelectedValue is cast to
		/// RenameType. The special-word pass is called after the case change, so it works on the
		/// already changed name.
		/// </summary>
		public void Rename(FileRenamer renamer, int index, bool isExtIncluded)
		{
			//==================================================
			// TEXT CASE
			// select the type of replacement
			if (this.cbCase.SelectedIndex != 0) 
				renamer.CaseChange(isExtIncluded,(RenameType)this.cbCase.SelectedValue);			

			// special word case
			if (this.cbEnglishWords.Checked)
				renamer.CaseSpecialWords(isExtIncluded,this.cbSkip1stWord.Checked);
		}

		EventHandler m_PreviewChanged;
		public event EventHandler PreviewChanged
		{
			// Synchronized locks on this instance, so adding and removing handlers from different
			// threads cannot interleave.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				this.m_PreviewChanged += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				this.m_PreviewChanged -= value;
			}
		}

		public void OnPreviewChanged()
		{
			if (m_PreviewChanged != null && !m_IsUpdating)
				m_PreviewChanged(this, System.EventArgs.Empty);
		}

		public void Reset(bool isUpdatePreview)
		{
			// Each assignment below can fire a changed event; suppressing them here lets EndUpdate
			// raise at most one preview refresh.
			BeginUpdate();
			this.cbCase.SelectedIndex = 0;
			this.cbEnglishWords.Checked = false;
			this.cbCustomWords.Checked = false;
			this.cbSkip1stWord.Checked = true;

			EndUpdate(isUpdatePreview);
		}

		public void BeginUpdate()
		{
			this.m_IsUpdating = true;
		}

		public void EndUpdate(bool isUpdatePreview)
		{
			this.m_IsUpdating = false;
			
			if (isUpdatePreview)
				OnPreviewChanged();
		}
		#endregion




		private void generic_Changed(object sender, System.EventArgs e)
		{
			OnPreviewChanged();
		}

		private void button1_MouseEnter(object sender, System.EventArgs e)
		{
			Control c = (Control)sender;				
			c.ForeColor = Color.Red;
		}

		private void button1_MouseLeave(object sender, System.EventArgs e)
		{
			Control c = (Control)sender;				
			c.ForeColor = Color.FromKnownColor(KnownColor.WindowText);
		}

		private void words_CheckedChanged(object sender, System.EventArgs e)
		{
			// Skip 1st word only affects special-word casing, so it is enabled only while either
			// word box is checked.
			if (!this.cbEnglishWords.Checked && !this.cbCustomWords.Checked)
				this.cbSkip1stWord.Enabled = false;
			else
				this.cbSkip1stWord.Enabled = true;

			OnPreviewChanged();
		}

		/// <summary>
		/// Runs when the control first loads; fills the case combo, which Rename's SelectedIndex
		/// and SelectedValue depend on.
		/// </summary>
		private void RenamePanelCase_Load(object sender, System.EventArgs e)
		{
			// LOAD DATA
			ComboItemLists.FillComboBox(this.cbCase,ComboItemLists.CaseList);

			toolTip1.SetToolTip(this.cbEnglishWords,
				 "Checked: Use special word casing." + 
				 "\n - Short English words in lower case (a, an, and, or, ...)." + 
				 "\n - 'I' in upper case." +
				 "\n - Roman numerals in upper case.");
		}
	}
}
