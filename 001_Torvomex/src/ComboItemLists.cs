/*
 * Holds fixed arrays that pair display text with a RenameType, one array per kind of option, and
 * binds any of them to a ComboBox. FillComboBox shows each item's Name, returns its Value as
 * SelectedValue and selects the first item. A list's order therefore decides both the default and
 * the indexes callers test. PanelAuto treats index 0 of AddNumberList and ExtendNumberList as off,
 * so those first entries must stay the no-change choice.
 */
using System;
using System.Windows.Forms;

namespace Torvomex
{
	public class ComboItemLists
	{
		/// <summary>
		/// These arrays are public static and not readonly, so a caller that replaces or edits one
		/// changes it for every combo box bound to it afterwards.
		/// </summary>
		public static ComboItem[] CaseList = new ComboItem[]
		{
            new ComboItem("As it was", RenameType.None),
            new ComboItem("lower case", RenameType.Lower),
            new ComboItem("UPPER CASE", RenameType.Upper),
            new ComboItem("Word Case", RenameType.Word),
            new ComboItem("Sentence case", RenameType.Sentence),
            new ComboItem("tOGGLE cASE", RenameType.Toggle),
            new ComboItem("RaNDom CAse", RenameType.Random)
		};


		/// <summary>
		/// Order matters: PanelAuto adds a number only when the selected index is above 0, and
		/// casts the chosen item's value to RenameType for AutoNumberAdd.
		/// </summary>
		public static ComboItem[] AddNumberList = new ComboItem[]
		{
			new ComboItem("As it was", RenameType.None),
			new ComboItem("text1 # text2 name", RenameType.Start),
			new ComboItem("name text1 # text2", RenameType.End),
			new ComboItem("text1 # text2", RenameType.NoOldName)
		};

		/// <summary>
		/// PanelAuto never passes the first entry's value on, because it skips padding at index 0
		/// before reading SelectedValue. The remaining entries choose which number in the name gets
		/// padded.
		/// </summary>
		public static ComboItem[] ExtendNumberList = new ComboItem[]
		{
			new ComboItem("No Numbers", RenameType.All),
			new ComboItem("All Numbers", RenameType.All),
			new ComboItem("1st Number", RenameType.First),
			new ComboItem("2nd Number", RenameType.Second),
			new ComboItem("3rd Number", RenameType.Third),
			new ComboItem("Last Number", RenameType.Last)
		};

        /// <summary>
        /// Has no no-change entry, so the item FillComboBox selects first is Start.
        /// </summary>
        public static ComboItem[] InsertList = new ComboItem[]
		{
			new ComboItem("At Start Of", RenameType.Start),
			new ComboItem("At End Of", RenameType.End),
			new ComboItem("At Column #", RenameType.Column),
			new ComboItem("Before Text", RenameType.BeforeText),
			new ComboItem("After Text", RenameType.AfterText)
		};

		/// <summary>
		/// Ends with OldName, so the file name itself can be picked alongside the tag fields.
		/// </summary>
		public static ComboItem[] Mp3TagList = new ComboItem[]
		{
			new ComboItem("None", RenameType.None),
			new ComboItem("Title", RenameType.Title),
			new ComboItem("Artist", RenameType.Artist),
			new ComboItem("Album", RenameType.Album),
			new ComboItem("Track", RenameType.Track),
			new ComboItem("Year", RenameType.Year),
			new ComboItem("Genre", RenameType.Genre),
			new ComboItem("Comment", RenameType.Comment),
			new ComboItem("File Name", RenameType.OldName)
		};

		/// <summary>
		/// Each display text shows the pattern its RenameType value stands for. None, shown as "No
		/// Change", comes first, so it is the default selection.
		/// </summary>
		public static ComboItem[] Mp3CommonList = new ComboItem[]
		{
			new ComboItem("No Change", RenameType.None),
			new ComboItem("Track Title", RenameType.TrTi),
			new ComboItem("Artist - Title", RenameType.ArTi),
			new ComboItem("Artist - Album - Title", RenameType.ArAlTi),
			new ComboItem("Title", RenameType.Title),
			new ComboItem("Track - Album - Title - Year", RenameType.TrAlTiYe),
			new ComboItem("Track - Artist - Album - Title", RenameType.TrArAlTi),
			new ComboItem("Track - Artist - Title", RenameType.TrArTi),
			new ComboItem("Track - Title (Year)", RenameType.TrTiYe)
		};


		public static ComboItem[] RemoveList = new ComboItem[]
		{
			new ComboItem("From Start Of", RenameType.Start),
			new ComboItem("From End Of", RenameType.End),
			new ComboItem("After Column #", RenameType.Column),
			new ComboItem("Before Text", RenameType.BeforeText),
			new ComboItem("After Text", RenameType.AfterText)
		};

		public static ComboItem[] ReplaceList = new ComboItem[]
		{
			new ComboItem("All Occurrences Of", RenameType.All),
			new ComboItem("1st Occurrence Of", RenameType.First),
			new ComboItem("2nd Occurrence Of", RenameType.Second),
			new ComboItem("3rd Occurrence Of", RenameType.Third),
			new ComboItem("Last Occurrence Of", RenameType.Last)
		};

		/// <summary>
		/// DisplayMember and ValueMember are set before DataSource so the binding uses them at
		/// once; both must name public properties of ComboItem. Setting SelectedIndex to 0 throws
		/// ArgumentOutOfRangeException on an empty list, so every list needs at least one item.
		/// </summary>
		public static void FillComboBox( ComboBox comboBox, ComboItem[] list)
		{
			comboBox.DisplayMember = "Name";
			comboBox.ValueMember = "Value";
			comboBox.DataSource = list;
			comboBox.SelectedIndex = 0;
		}
	}
}
