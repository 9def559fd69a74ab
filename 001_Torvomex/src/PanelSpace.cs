/*
 * A user control of check boxes that turn separator characters into spaces or spaces into
 * separators, split joined capitalised words, and strip extra spaces, passing the choices to
 * FileRenamer in Rename. Checking one box of an opposite pair (underscore/space, period/space)
 * disables its partner, and checking "all" disables "start" and "end". Rename tests Enabled as
 * well as Checked for those boxes, so a disabled box contributes nothing even if it is checked.
 * Every handler raises PreviewChanged unless a BeginUpdate/EndUpdate bracket is open, and Reset
 * uses that bracket to clear all boxes with a single final notification.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Torvomex
{
	public class PanelSpace : System.Windows.Forms.UserControl, IRenamePanel
	{
		private System.Windows.Forms.CheckBox cbUScoreToSpace;
		private System.Windows.Forms.CheckBox cbSpaceToUScore;
		private System.Windows.Forms.CheckBox cbSpaceToPeriod;
		private System.Windows.Forms.CheckBox cbRemoveSpacesStart;
		private System.Windows.Forms.CheckBox cbRemoveSpacesEnd;
		private System.Windows.Forms.CheckBox cbRemoveSpacesAll;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.CheckBox cbP20ToSpace;
		private System.Windows.Forms.CheckBox cbPeriodToSpace;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.CheckBox cbSeperateCapitalWords;
		private System.Windows.Forms.CheckBox cbNumberToRight;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.ComponentModel.IContainer components;

		public PanelSpace()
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
			this.cbP20ToSpace = new System.Windows.Forms.CheckBox();
			this.cbPeriodToSpace = new System.Windows.Forms.CheckBox();
			this.cbUScoreToSpace = new System.Windows.Forms.CheckBox();
			this.cbSpaceToUScore = new System.Windows.Forms.CheckBox();
			this.cbSpaceToPeriod = new System.Windows.Forms.CheckBox();
			this.cbRemoveSpacesStart = new System.Windows.Forms.CheckBox();
			this.cbRemoveSpacesEnd = new System.Windows.Forms.CheckBox();
			this.cbRemoveSpacesAll = new System.Windows.Forms.CheckBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.cbNumberToRight = new System.Windows.Forms.CheckBox();
			this.cbSeperateCapitalWords = new System.Windows.Forms.CheckBox();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// cbP20ToSpace
			// 
			this.cbP20ToSpace.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cbP20ToSpace.Location = new System.Drawing.Point(8, 46);
			this.cbP20ToSpace.Name = "cbP20ToSpace";
			this.cbP20ToSpace.Size = new System.Drawing.Size(96, 20);
			this.cbP20ToSpace.TabIndex = 4;
			this.cbP20ToSpace.Text = "%20 to space";
			this.toolTip1.SetToolTip(this.cbP20ToSpace, "Replace \'%20\' s with spaces.");
			this.cbP20ToSpace.CheckedChanged += new System.EventHandler(this.generic_Changed);
			// 
			// cbPeriodToSpace
			// 
			this.cbPeriodToSpace.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cbPeriodToSpace.Location = new System.Drawing.Point(8, 30);
			this.cbPeriodToSpace.Name = "cbPeriodToSpace";
			this.cbPeriodToSpace.Size = new System.Drawing.Size(96, 20);
			this.cbPeriodToSpace.TabIndex = 2;
			this.cbPeriodToSpace.Text = "' . ' to space";
			this.toolTip1.SetToolTip(this.cbPeriodToSpace, "Replace periods with space.");
			this.cbPeriodToSpace.CheckedChanged += new System.EventHandler(this.cbPeriodToSpace_CheckedChanged);
			// 
			// cbUScoreToSpace
			// 
			this.cbUScoreToSpace.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cbUScoreToSpace.Location = new System.Drawing.Point(8, 14);
			this.cbUScoreToSpace.Name = "cbUScoreToSpace";
			this.cbUScoreToSpace.Size = new System.Drawing.Size(96, 20);
			this.cbUScoreToSpace.TabIndex = 0;
			this.cbUScoreToSpace.Text = "' _ ' to space";
			this.toolTip1.SetToolTip(this.cbUScoreToSpace, "Replace underscores with spaces.");
			this.cbUScoreToSpace.CheckedChanged += new System.EventHandler(this.cbUScoreToSpace_CheckedChanged);
			// 
			// cbSpaceToUScore
			// 
			this.cbSpaceToUScore.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cbSpaceToUScore.Location = new System.Drawing.Point(120, 14);
			this.cbSpaceToUScore.Name = "cbSpaceToUScore";
			this.cbSpaceToUScore.Size = new System.Drawing.Size(88, 20);
			this.cbSpaceToUScore.TabIndex = 1;
			this.cbSpaceToUScore.Text = "space to ' _ '";
			this.toolTip1.SetToolTip(this.cbSpaceToUScore, "Replace spaces with underscores.");
			this.cbSpaceToUScore.CheckedChanged += new System.EventHandler(this.cbSpaceToUScore_CheckedChanged);
			// 
			// cbSpaceToPeriod
			// 
			this.cbSpaceToPeriod.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cbSpaceToPeriod.Location = new System.Drawing.Point(120, 30);
			this.cbSpaceToPeriod.Name = "cbSpaceToPeriod";
			this.cbSpaceToPeriod.Size = new System.Drawing.Size(80, 20);
			this.cbSpaceToPeriod.TabIndex = 3;
			this.cbSpaceToPeriod.Text = "space to ' . '";
			this.toolTip1.SetToolTip(this.cbSpaceToPeriod, "Replace spaces with periods.");
			this.cbSpaceToPeriod.CheckedChanged += new System.EventHandler(this.cbSpaceToPeriod_CheckedChanged);
			// 
			// cbRemoveSpacesStart
			// 
			this.cbRemoveSpacesStart.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cbRemoveSpacesStart.Location = new System.Drawing.Point(104, 16);
			this.cbRemoveSpacesStart.Name = "cbRemoveSpacesStart";
			this.cbRemoveSpacesStart.Size = new System.Drawing.Size(48, 20);
			this.cbRemoveSpacesStart.TabIndex = 2;
			this.cbRemoveSpacesStart.Text = "start";
			this.toolTip1.SetToolTip(this.cbRemoveSpacesStart, "Remove spaces from beginning.");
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
			this.toolTip1.SetToolTip(this.cbRemoveSpacesEnd, "Refmove spaces from end.");
			this.cbRemoveSpacesEnd.CheckedChanged += new System.EventHandler(this.generic_Changed);
			// 
			// cbRemoveSpacesAll
			// 
			this.cbRemoveSpacesAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cbRemoveSpacesAll.Location = new System.Drawing.Point(8, 16);
			this.cbRemoveSpacesAll.Name = "cbRemoveSpacesAll";
			this.cbRemoveSpacesAll.Size = new System.Drawing.Size(40, 20);
			this.cbRemoveSpacesAll.TabIndex = 0;
			this.cbRemoveSpacesAll.Text = "all";
			this.toolTip1.SetToolTip(this.cbRemoveSpacesAll, "Remove all extra spaces.");
			this.cbRemoveSpacesAll.CheckedChanged += new System.EventHandler(this.cbRemoveSpacesAll_CheckedChanged);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.cbSpaceToPeriod);
			this.groupBox2.Controls.Add(this.cbPeriodToSpace);
			this.groupBox2.Controls.Add(this.cbSpaceToUScore);
			this.groupBox2.Controls.Add(this.cbUScoreToSpace);
			this.groupBox2.Controls.Add(this.cbP20ToSpace);
			this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox2.Location = new System.Drawing.Point(4, 4);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(244, 68);
			this.groupBox2.TabIndex = 0;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "convert to/from space \'  \'";
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.cbRemoveSpacesStart);
			this.groupBox3.Controls.Add(this.cbRemoveSpacesEnd);
			this.groupBox3.Controls.Add(this.cbRemoveSpacesAll);
			this.groupBox3.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox3.Location = new System.Drawing.Point(4, 112);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(244, 40);
			this.groupBox3.TabIndex = 2;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "delete extra spaces";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.cbNumberToRight);
			this.groupBox1.Controls.Add(this.cbSeperateCapitalWords);
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox1.Location = new System.Drawing.Point(4, 72);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(244, 40);
			this.groupBox1.TabIndex = 1;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "insert spaces";
			// 
			// cbNumberToRight
			// 
			this.cbNumberToRight.Enabled = false;
			this.cbNumberToRight.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cbNumberToRight.Location = new System.Drawing.Point(168, 16);
			this.cbNumberToRight.Name = "cbNumberToRight";
			this.cbNumberToRight.Size = new System.Drawing.Size(70, 20);
			this.cbNumberToRight.TabIndex = 1;
			this.cbNumberToRight.Text = "#s to right";
			this.toolTip1.SetToolTip(this.cbNumberToRight, "Numbers are combined to the words on their right.");
			this.cbNumberToRight.CheckedChanged += new System.EventHandler(this.generic_Changed);
			// 
			// cbSeperateCapitalWords
			// 
			this.cbSeperateCapitalWords.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cbSeperateCapitalWords.Location = new System.Drawing.Point(8, 16);
			this.cbSeperateCapitalWords.Name = "cbSeperateCapitalWords";
			this.cbSeperateCapitalWords.Size = new System.Drawing.Size(160, 20);
			this.cbSeperateCapitalWords.TabIndex = 0;
			this.cbSeperateCapitalWords.Text = "seperate CamelCaseWords";
			this.cbSeperateCapitalWords.CheckedChanged += new System.EventHandler(this.cbSeperateCapitalWords_CheckedChanged);
			// 
			// PanelSpace
			// 
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.groupBox2);
			this.DockPadding.All = 4;
			this.Name = "PanelSpace";
			this.Size = new System.Drawing.Size(252, 160);
			this.Load += new System.EventHandler(this.PanelSpace_Load);
			this.groupBox2.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region IRenamePanel
		/// <summary>
		/// Runs three renamer steps in order: separator conversion, optional word splitting, then
		/// space removal. Spaces produced by the first two steps are therefore already present when
		/// DeleteExtraSpaces runs.
		/// </summary>
		public void Rename(FileRenamer renamer, int index, bool isExtIncluded)
		{
			bool isUscore_2_Space = false;
			bool isPeriod_2_Space = false;
			// No check box feeds the hyphen flags, so they stay false.
			bool isHyphen_2_Space = false;
			bool isPercent20_2_Space = false;
			bool isSpace_2_Uscore = false;
			bool isSpace_2_Period = false;
			bool isSpace_2_Hyphen = false;

			if (cbUScoreToSpace.Enabled && cbUScoreToSpace.Checked)
			{
				isUscore_2_Space = true;
			}
			if (cbPeriodToSpace.Enabled && cbPeriodToSpace.Checked)
			{
				isPeriod_2_Space = true;
			}
			// There is no Enabled test here; no handler in this control disables this box.
			if (cbP20ToSpace.Checked)
			{
				isPercent20_2_Space = true;
			}
			if (cbSpaceToUScore.Enabled && cbSpaceToUScore.Checked)
			{
				isSpace_2_Uscore = true;
			}
			if (cbSpaceToPeriod.Enabled && cbSpaceToPeriod.Checked)
			{
				isSpace_2_Period = true;
			}
			
			// The first argument is a literal false, while the two later calls receive
			// isExtIncluded.
			renamer.SpaceConvert(false, isUscore_2_Space, isPeriod_2_Space, isHyphen_2_Space, isPercent20_2_Space, 
				isSpace_2_Uscore, isSpace_2_Period, isSpace_2_Hyphen);

			if (cbSeperateCapitalWords.Checked)
			{
				// cbNumberToRight is enabled only while splitting is checked, so its value is read
				// only inside this branch.
				renamer.SpaceSplitCamelCasedWords(isExtIncluded, cbNumberToRight.Checked);
			}

			bool isAllSpaces = false;
			bool isEndSpaces = false;
			bool isStartSpaces = false;
			// When "all" is checked, "end" and "start" are disabled and so pass false. For
			// example, "all" plus "end" checked gives (true, false, false).
			if (cbRemoveSpacesAll.Checked)
			{
				isAllSpaces = true;
			}
			if (cbRemoveSpacesEnd.Enabled && cbRemoveSpacesEnd.Checked)
			{
				isEndSpaces = true;
			}
			if (cbRemoveSpacesStart.Enabled && cbRemoveSpacesStart.Checked)
			{
				isStartSpaces = true;
			}

			renamer.DeleteExtraSpaces(isExtIncluded, isAllSpaces, isEndSpaces, isStartSpaces);
		}

		public event System.EventHandler PreviewChanged;

		public void OnPreviewChanged()
		{
			if (PreviewChanged != null  &&  !m_IsUpdating)
				PreviewChanged(this, System.EventArgs.Empty);
		}

		public void Reset(bool isUpdatePreview)
		{
			BeginUpdate();
			// Unchecking a box still fires its handler, which re-enables the partner; only the
			// preview event is suppressed. After Reset both boxes of each pair are enabled again,
			// and cbNumberToRight is disabled.
			cbUScoreToSpace.Checked = false;
			cbSpaceToUScore.Checked = false;
			cbPeriodToSpace.Checked = false;
			cbSpaceToPeriod.Checked = false;
			cbP20ToSpace.Checked = false;
			cbSeperateCapitalWords.Checked = false;
			cbNumberToRight.Checked = false;
			cbRemoveSpacesAll.Checked = false;
			cbRemoveSpacesEnd.Checked = false;
			cbRemoveSpacesStart.Checked = false;
			EndUpdate(isUpdatePreview);
		}

		/// <summary>
		/// A plain flag, as in the other panel, so update brackets do not nest.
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
		/// <summary>
		/// This handler and the next keep at most one direction of the underscore pair usable,
		/// since checking either box greys out the other.
		/// </summary>
		private void cbUScoreToSpace_CheckedChanged(object sender, System.EventArgs e)
		{
			cbSpaceToUScore.Enabled = !cbUScoreToSpace.Checked;
			OnPreviewChanged();
		}
		private void cbSpaceToUScore_CheckedChanged(object sender, System.EventArgs e)
		{
			cbUScoreToSpace.Enabled = !cbSpaceToUScore.Checked;
			OnPreviewChanged();
		}
		private void cbPeriodToSpace_CheckedChanged(object sender, System.EventArgs e)
		{
			cbSpaceToPeriod.Enabled = !cbPeriodToSpace.Checked;
			OnPreviewChanged();
		}
		private void cbSpaceToPeriod_CheckedChanged(object sender, System.EventArgs e)
		{
			cbPeriodToSpace.Enabled = !cbSpaceToPeriod.Checked;
			OnPreviewChanged();
		}
		/// <summary>
		/// One flag drives both boxes, so "start" and "end" are enabled or disabled together.
		/// </summary>
		private void cbRemoveSpacesAll_CheckedChanged(object sender, System.EventArgs e)
		{
			cbRemoveSpacesEnd.Enabled = !cbRemoveSpacesAll.Checked;
			cbRemoveSpacesStart.Enabled = !cbRemoveSpacesAll.Checked;
			OnPreviewChanged();
		}
		private void generic_Changed(object sender, System.EventArgs e)
		{
			OnPreviewChanged();
		}
		/// <summary>
		/// Unlike the pair handlers, this one enables its dependent box when checked, so the number
		/// option is usable only while splitting is on.
		/// </summary>
		private void cbSeperateCapitalWords_CheckedChanged(object sender, System.EventArgs e)
		{
			cbNumberToRight.Enabled = cbSeperateCapitalWords.Checked;
			OnPreviewChanged();
		}
		private void PanelSpace_Load(object sender, System.EventArgs e)
		{
			toolTip1.SetToolTip(cbSeperateCapitalWords, 
				@"Insert spaces between CamelCaseWords." + 
				"\n   GreatRockSong.mp3 --> Great Rock Song.mp3" + 
				"\n   MyVeryImportantFile.txt --> My Very Important File.txt"
				);
		}
		#endregion
	}
}
