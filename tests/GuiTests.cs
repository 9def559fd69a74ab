/*
 * Tests the WinForms side of the program. Each rename panel is shown on a throwaway form so its
 * Load runs, and its options are set on private controls found by name through Private.Get.
 * Renamed then applies the panel to a fresh FileRenamer and reads the new name. FileListBox is
 * checked on a TestFolder's listing. MainForm goes through a whole preview, rename and reset
 * cycle, and through a refusal when the registry subkey points at an expired trial; that
 * ProductData change is undone in finally.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace Torvomex.Tests
{
	/// <summary>
	/// The GUI's panels, folder browser and main form, under Xvfb.
	/// </summary>
	public class GuiTests
	{
		/// <summary>Shows the panel on a form, so that its Load fills its lists as in the program.</summary>
		private static T Shown<T>(T panel) where T : Control
		{
			Form form = new Form();
			form.Controls.Add(panel);
			form.Show();
			// DoEvents lets the pending Load run, so the lists are filled before a test selects an
			// index.
			Application.DoEvents();
			return panel;
		}

		private static string Renamed(IRenamePanel panel, string name, bool isExtIncluded = false, int index = 0)
		{
			// Only Rename is called, never DoRename, so nothing on disk changes.
			FileRenamer renamer = new FileRenamer(Path.GetTempPath(), name);
			panel.Rename(renamer, index, isExtIncluded);
			return renamer.NewName.Name;
		}

		[Fact]
		public void PanelCaseChangesTheCase()
		{
			PanelCase panel = Shown(new PanelCase());
			// The expected name shows that index 3 capitalizes each word.
			Private.Get<ComboBox>(panel, "cbCase").SelectedIndex = 3;
			Assert.Equal("The Old Song.mp3", Renamed(panel, "the old song.mp3"));
			// With this box checked, "of" and "the" inside the name stay lower case, while the
			// first word is still capitalized.
			Private.Get<CheckBox>(panel, "cbEnglishWords").Checked = true;
			Assert.Equal("The Old Song of the Sea.mp3", Renamed(panel, "the old song of the sea.mp3"));
		}

		[Fact]
		public void PanelReplaceReplacesText()
		{
			PanelReplace panel = Shown(new PanelReplace());
			// Index 1 replaces just the first "a": "banana" becomes "bonana".
			Private.Get<ComboBox>(panel, "cbReplaceType").SelectedIndex = 1;
			Private.Get<TextBox>(panel, "tbSearch").Text = "a";
			Private.Get<TextBox>(panel, "tbReplace").Text = "o";
			Assert.Equal("bonana.txt", Renamed(panel, "banana.txt"));
		}

		[Fact]
		public void PanelDeleteDeletesLettersAndBrackets()
		{
			PanelDelete panel = Shown(new PanelDelete());
			Private.Get<TextBox>(panel, "tbCountLetters").Text = "2";
			Private.Get<CheckBox>(panel, "cbRemoveParen").Checked = true;
			Private.Get<CheckBox>(panel, "cbRemoveSpacesAll").Checked = true;
			// The expected name loses the first 2 characters, the bracketed part and every space.
			Assert.Equal("song.txt", Renamed(panel, "01song (live).txt"));
		}

		[Fact]
		public void PanelSpaceTurnsSeparatorsIntoSpaces()
		{
			PanelSpace panel = Shown(new PanelSpace());
			Private.Get<CheckBox>(panel, "cbUScoreToSpace").Checked = true;
			Private.Get<CheckBox>(panel, "cbP20ToSpace").Checked = true;
			Assert.Equal("a b c.txt", Renamed(panel, "a_b%20c.txt"));
		}

		[Fact]
		public void PanelExtensionChangesTheExtension()
		{
			PanelExtension panel = Shown(new PanelExtension());
			Private.Get<TextBox>(panel, "tbNewExtension").Text = "jpeg";
			Private.Get<ComboBox>(panel, "cbCase").SelectedIndex = 2;
			Assert.Equal("photo.JPEG", Renamed(panel, "photo.jpg"));
		}

		[Fact]
		public void PanelAutoNumbersAndExtendsNumbers()
		{
			PanelAuto panel = Shown(new PanelAuto());
			Private.Get<ComboBox>(panel, "cbAutoFormat").SelectedIndex = 1;
			Private.Get<TextBox>(panel, "tbText2").Text = " ";
			// Index 4, the fifth file, becomes 5 written in three digits, and tbText2 separates it
			// from the name.
			Assert.Equal("005 song.mp3", Renamed(panel, "song.mp3", index: 4));

			// The reset clears the numbering set above, so the next check sees only the digit
			// extension.
			panel.Reset(false);
			Private.Get<ComboBox>(panel, "cbFixDigitOccurrence").SelectedIndex = 1;
			Assert.Equal("track 007.mp3", Renamed(panel, "track 7.mp3"));
		}

		[Fact]
		public void FileListBoxListsParentFoldersAndFilesWithIcons()
		{
			using (TestFolder folder = new TestFolder("a.txt"))
			{
				Directory.CreateDirectory(folder.File("sub"));
				FileListBox box = new FileListBox();
				box.GotoFolder(folder.Path);
				// The order is ".." first, then folders, then files.
				Assert.Equal(3, box.Items.Count);
				Assert.Equal(new object[] { "..", FileType.Parent }, new object[] { box.Items[0].Text, box.Items[0].Tag });
				Assert.Equal(new object[] { "sub", FileType.Folder }, new object[] { box.Items[1].Text, box.Items[1].Tag });
				Assert.Equal(new object[] { "a.txt", FileType.File }, new object[] { box.Items[2].Text, box.Items[2].Tag });
				foreach (ListViewItem item in box.Items)
					Assert.InRange(item.ImageIndex, 0, box.IconList.Images.Count - 1);

				box.GotoParent();
				// Separators and the trailing slash are normalized, so the check holds with either
				// separator.
				Assert.Equal(Path.GetTempPath().TrimEnd('/') + "/", box.Path.Replace('\\', '/'));
			}
		}

		[Fact]
		public void MainFormPreviewsRenamesAndResets()
		{
			using (TestFolder folder = new TestFolder("a_1.txt", "b_2.txt"))
			using (MainForm form = new MainForm())
			{
				form.Show();
				Application.DoEvents();
				// A fresh trial shows the days left in the title.
				Assert.Contains("days left", form.Text);
				Private.Get<FileListBox>(form, "fileListBox").Path = folder.Path;
				ListView files = Private.Get<ListView>(form, "lvFiles");
				// Before any option is set, each file keeps its name.
				Assert.Equal("No Change", files.Items[0].SubItems[2].Text);

				Control replace = (Control)Private.Get<IRenamePanel[]>(form, "m_Panels")[1];
				// Changing the text raises PreviewChanged, and the preview is recomputed at once,
				// so the asserts can follow directly.
				Private.Get<TextBox>(replace, "tbSearch").Text = "_";
				Private.Get<TextBox>(replace, "tbReplace").Text = " ";
				Assert.Equal("a 1.txt", files.Items[0].SubItems[1].Text);
				Assert.Equal("Preview Ok", files.Items[1].SubItems[2].Text);

				Private.Get<Button>(form, "btnRename").PerformClick();
				Assert.Equal(new[] { "a 1.txt", "b 2.txt" }, folder.Names());
				// After the rename the list still shows Success: the refresh did not rebuild the
				// renamers.
				Assert.Equal("Success", files.Items[1].SubItems[2].Text);

				Private.Get<Button>(form, "btnReset").PerformClick();
				Assert.Equal("", Private.Get<TextBox>(replace, "tbSearch").Text);
				// The reset cleared the search text, so the new names equal the current ones
				// again.
				Assert.Equal("No Change", files.Items[0].SubItems[2].Text);
			}
		}

		[Fact]
		public void MainFormWithAnExpiredTrialRefusesToRename()
		{
			string subKey = ProductData.RegistrySubKey;
			ProductData.RegistrySubKey = Trials.Expired(ProductData.TotalEvaluationDays);
			try
			{
				using (TestFolder folder = new TestFolder("a_1.txt"))
				using (MainForm form = new MainForm())
				{
					form.Show();
					Assert.Contains("expired", form.Text);
					Private.Get<FileListBox>(form, "fileListBox").Path = folder.Path;
					Control replace = (Control)Private.Get<IRenamePanel[]>(form, "m_Panels")[1];
					Private.Get<TextBox>(replace, "tbSearch").Text = "_";
					// The refusal's message box is closed as soon as it shows
					Timer closer = new Timer();
					closer.Interval = 200;
					// Every open form other than the main one is closed on each tick, so the
					// refusal cannot block the test.
					closer.Tick += delegate { foreach (Form f in System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Cast<Form>(Application.OpenForms))) if (f != form) f.Close(); };
					closer.Start();
					Private.Get<Button>(form, "btnRename").PerformClick();
					closer.Stop();
					// The refused rename leaves the file as it was.
					Assert.Equal(new[] { "a_1.txt" }, folder.Names());
				}
			}
			finally
			{
				ProductData.RegistrySubKey = subKey;
			}
		}
	}
}
