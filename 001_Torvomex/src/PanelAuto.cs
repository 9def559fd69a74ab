/*
 * Reads the numbering options from its controls and applies them to a FileRenamer in two steps:
 * first a new running number, then zero padding of numbers already in the name. Every text or
 * selection change goes through generic_Changed to OnPreviewChanged, which raises PreviewChanged
 * unless the m_IsUpdating flag is set. BeginUpdate and EndUpdate set and clear that flag around
 * bulk changes such as Reset. The two combo boxes are filled only on Load, so before that both
 * SelectedIndex tests in Rename fail and nothing is applied.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Torvomex
{
	public class PanelAuto : System.Windows.Forms.UserControl, IRenamePanel
	{
		private System.Windows.Forms.Label label27;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.Label label26;

		private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox tbFixDigitCount;
		private System.Windows.Forms.ComboBox cbAutoFormat;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox tbAutoDigitCount;
		private System.Windows.Forms.TextBox tbText1;
		private System.Windows.Forms.TextBox tbText2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox tbIncrementBy;
		private System.Windows.Forms.TextBox tbStartWith;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.ComboBox cbFixDigitOccurrence;

		// not visual!
		public event System.EventHandler PreviewChanged;
		/// <summary>
		/// Set between BeginUpdate and EndUpdate so that control changes made in code raise no
		/// preview. It is a single flag, not a count, so an inner EndUpdate also clears it for an
		/// outer pair.
		/// </summary>
		private bool m_IsUpdating = false;

		public PanelAuto()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.label27 = new System.Windows.Forms.Label();
            this.tbFixDigitCount = new System.Windows.Forms.TextBox();
            this.tbAutoDigitCount = new System.Windows.Forms.TextBox();
            this.tbText1 = new System.Windows.Forms.TextBox();
            this.cbAutoFormat = new System.Windows.Forms.ComboBox();
            this.label23 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cbFixDigitOccurrence = new System.Windows.Forms.ComboBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.tbIncrementBy = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tbStartWith = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tbText2 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // label27
            // 
            this.label27.Location = new System.Drawing.Point(160, 16);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(56, 21);
            this.label27.TabIndex = 0;
            this.label27.Text = "digits long";
            this.label27.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbFixDigitCount
            // 
            this.tbFixDigitCount.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbFixDigitCount.Location = new System.Drawing.Point(136, 16);
            this.tbFixDigitCount.Name = "tbFixDigitCount";
            this.tbFixDigitCount.Size = new System.Drawing.Size(24, 20);
            this.tbFixDigitCount.TabIndex = 1;
            this.tbFixDigitCount.Text = "3";
            this.toolTip1.SetToolTip(this.tbFixDigitCount, "New digit size.");
            this.tbFixDigitCount.TextChanged += new System.EventHandler(this.generic_Changed);
            // 
            // tbAutoDigitCount
            // 
            this.tbAutoDigitCount.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbAutoDigitCount.Location = new System.Drawing.Point(208, 16);
            this.tbAutoDigitCount.Name = "tbAutoDigitCount";
            this.tbAutoDigitCount.Size = new System.Drawing.Size(24, 20);
            this.tbAutoDigitCount.TabIndex = 1;
            this.tbAutoDigitCount.Text = "3";
            this.toolTip1.SetToolTip(this.tbAutoDigitCount, "Auto number will be this many digits.");
            this.tbAutoDigitCount.TextChanged += new System.EventHandler(this.generic_Changed);
            // 
            // tbText1
            // 
            this.tbText1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbText1.Location = new System.Drawing.Point(48, 40);
            this.tbText1.Name = "tbText1";
            this.tbText1.Size = new System.Drawing.Size(72, 20);
            this.tbText1.TabIndex = 2;
            this.tbText1.Text = "";
            this.toolTip1.SetToolTip(this.tbText1, "Text to display before auto number.");
            this.tbText1.TextChanged += new System.EventHandler(this.generic_Changed);
            // 
            // cbAutoFormat
            // 
            this.cbAutoFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAutoFormat.Location = new System.Drawing.Point(48, 16);
            this.cbAutoFormat.Name = "cbAutoFormat";
            this.cbAutoFormat.Size = new System.Drawing.Size(120, 21);
            this.cbAutoFormat.TabIndex = 0;
            this.toolTip1.SetToolTip(this.cbAutoFormat, "How to insert automatic numbers.");
            this.cbAutoFormat.SelectedIndexChanged += new System.EventHandler(this.generic_Changed);
            // 
            // label23
            // 
            this.label23.Location = new System.Drawing.Point(8, 16);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(48, 21);
            this.label23.TabIndex = 0;
            this.label23.Text = "format";
            this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label25
            // 
            this.label25.Location = new System.Drawing.Point(8, 40);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(48, 21);
            this.label25.TabIndex = 0;
            this.label25.Text = "text1";
            this.label25.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label26
            // 
            this.label26.Location = new System.Drawing.Point(176, 16);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(40, 21);
            this.label26.TabIndex = 0;
            this.label26.Text = "digits";
            this.label26.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.cbFixDigitOccurrence);
            this.groupBox1.Controls.Add(this.label27);
            this.groupBox1.Controls.Add(this.tbFixDigitCount);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(4, 104);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(244, 48);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "fix leading 0\'s";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(32, 21);
            this.label2.TabIndex = 0;
            this.label2.Text = "make";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbFixDigitOccurrence
            // 
            this.cbFixDigitOccurrence.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFixDigitOccurrence.Location = new System.Drawing.Point(40, 16);
            this.cbFixDigitOccurrence.Name = "cbFixDigitOccurrence";
            this.cbFixDigitOccurrence.Size = new System.Drawing.Size(88, 21);
            this.cbFixDigitOccurrence.TabIndex = 0;
            this.toolTip1.SetToolTip(this.cbFixDigitOccurrence, "Which existing number to modify.");
            this.cbFixDigitOccurrence.SelectedIndexChanged += new System.EventHandler(this.generic_Changed);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.tbIncrementBy);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.tbStartWith);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.cbAutoFormat);
            this.groupBox2.Controls.Add(this.tbText2);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.label23);
            this.groupBox2.Controls.Add(this.tbText1);
            this.groupBox2.Controls.Add(this.tbAutoDigitCount);
            this.groupBox2.Controls.Add(this.label25);
            this.groupBox2.Controls.Add(this.label26);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox2.Location = new System.Drawing.Point(4, 4);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(244, 100);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "auto number series";
            // 
            // tbIncrementBy
            // 
            this.tbIncrementBy.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbIncrementBy.Location = new System.Drawing.Point(208, 64);
            this.tbIncrementBy.Name = "tbIncrementBy";
            this.tbIncrementBy.Size = new System.Drawing.Size(24, 20);
            this.tbIncrementBy.TabIndex = 5;
            this.tbIncrementBy.Text = "1";
            this.toolTip1.SetToolTip(this.tbIncrementBy, "Increment previous auto number by.");
            this.tbIncrementBy.TextChanged += new System.EventHandler(this.generic_Changed);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(128, 64);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(72, 21);
            this.label3.TabIndex = 0;
            this.label3.Text = "increment by";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbStartWith
            // 
            this.tbStartWith.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbStartWith.Location = new System.Drawing.Point(96, 64);
            this.tbStartWith.Name = "tbStartWith";
            this.tbStartWith.Size = new System.Drawing.Size(24, 20);
            this.tbStartWith.TabIndex = 4;
            this.tbStartWith.Text = "1";
            this.toolTip1.SetToolTip(this.tbStartWith, "Start with this number.");
            this.tbStartWith.TextChanged += new System.EventHandler(this.generic_Changed);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(8, 64);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(56, 21);
            this.label4.TabIndex = 0;
            this.label4.Text = "start with";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbText2
            // 
            this.tbText2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbText2.Location = new System.Drawing.Point(168, 40);
            this.tbText2.Name = "tbText2";
            this.tbText2.Size = new System.Drawing.Size(64, 20);
            this.tbText2.TabIndex = 3;
            this.tbText2.Text = "";
            this.toolTip1.SetToolTip(this.tbText2, "Text to display after auto number.");
            this.tbText2.TextChanged += new System.EventHandler(this.generic_Changed);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(128, 40);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(48, 21);
            this.label1.TabIndex = 0;
            this.label1.Text = "text2";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PanelAuto
            // 
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.DockPadding.All = 4;
            this.Name = "PanelAuto";
            this.Size = new System.Drawing.Size(252, 152);
            this.Load += new System.EventHandler(this.PanelAuto_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

		#region Private Routines

		/// <summary>
		/// Returns -1 for text Convert.ToInt32 rejects, such as "abc" or "". Since -1 falls outside
		/// every range Rename accepts, bad input switches that step off instead of throwing.
		/// </summary>
		private int TryParse(string str)
		{
			int digitnum = -1;
			try 
			{
				digitnum = Convert.ToInt32(str);
			} 
			catch (Exception)
			{
			}
			return digitnum;
		}

		#endregion

		#region Exposed Routines
		public void Rename( FileRenamer renamer, int index, bool isExtIncluded)
		{
			// 1. check new auto number parameters
			int digitnum = -1;
			int start = -1;
			int inc = -1;
			if (cbAutoFormat.SelectedIndex > 0)
			{
				digitnum = TryParse( tbAutoDigitCount.Text);
				start = TryParse( tbStartWith.Text);
				inc = TryParse( tbIncrementBy.Text);
			}
			// Needs 1 to 99 digits, a start of 0 or more and a step above 0. With the defaults
			// "3", "1", "1" and format index 1, AutoNumberAdd gets Start, 3 digits, start 1 and
			// step 1.
			if ( (cbAutoFormat.SelectedIndex > 0) && (digitnum > 0) && (digitnum < 100) && (start >= 0) && (inc > 0) )
			{
				// add new auto numbers
				RenameType type = (RenameType)cbAutoFormat.SelectedValue;
				renamer.AutoNumberAdd( isExtIncluded, type, digitnum, tbText1.Text, tbText2.Text, start, inc, index);
			}

			// 2. check existing auto number parameters
			digitnum = -1;
			// Index 0 means no padding; the SelectedIndex test, not the bound value, is what
			// switches this step off.
			if ( ( cbFixDigitOccurrence.SelectedIndex > 0) && (tbFixDigitCount.Text.Length > 0))
			{
				digitnum = TryParse( tbFixDigitCount.Text);
			}
			if ( (cbFixDigitOccurrence.SelectedIndex > 0) && (digitnum > 0) && (digitnum < 100) )
			{
				// extend existing auto numbers
				RenameType type = (RenameType)cbFixDigitOccurrence.SelectedValue;
				renamer.AutoNumberExtend( isExtIncluded, type, digitnum );
			}
		}

		public void OnPreviewChanged()
		{
			if (this.PreviewChanged != null && (m_IsUpdating == false)) 
			{	
				this.PreviewChanged(this, System.EventArgs.Empty);
			}
		}

		public void Reset( bool isUpdatePreview)
		{
			// Holds back the preview while each default is set, so the TextChanged and
			// SelectedIndexChanged events below raise at most one PreviewChanged, from EndUpdate.
			BeginUpdate();
			cbAutoFormat.SelectedIndex = 0;
			tbAutoDigitCount.Text = "3";
			tbText1.Clear();
			tbText2.Clear();
			tbStartWith.Text = "1";
			tbIncrementBy.Text = "1";

			cbFixDigitOccurrence.SelectedIndex = 0;
			tbFixDigitCount.Text = "3";
			EndUpdate(isUpdatePreview);
		}

		public void BeginUpdate()
		{
			m_IsUpdating = true;
		}

		public void EndUpdate( bool isUpdatePreview)
		{
			// Cleared before calling OnPreviewChanged, because OnPreviewChanged raises nothing
			// while m_IsUpdating is true.
			m_IsUpdating = false;
			if (isUpdatePreview)
			{
				OnPreviewChanged();
			}
		}
		#endregion
		#region Events

		private void generic_Changed(object sender, System.EventArgs e)
		{
			OnPreviewChanged();
		}

		/// <summary>
		/// Binds both option lists, and FillComboBox leaves index 0 selected in each, which means
		/// no numbering and no padding.
		/// </summary>
		private void PanelAuto_Load(object sender, System.EventArgs e)
		{
			ComboItemLists.FillComboBox( this.cbAutoFormat, ComboItemLists.AddNumberList);
			ComboItemLists.FillComboBox( this.cbFixDigitOccurrence, ComboItemLists.ExtendNumberList);
		}

		#endregion
	}
}
