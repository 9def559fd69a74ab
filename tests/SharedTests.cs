/*
 * Tests for the shared library: ID3 tag reading, serial-number storage in a file and in the
 * registry, trial and key checks, and the statuses FileRenamer reports. Each test builds fresh
 * inputs, such as a temporary folder of generated files or a new registry subkey, runs the library
 * code on them and asserts the values it reports.
 */
using System;
using System.IO;
using Common;
using ESELLERATECONTROL350Lib;
using TagInfo;
using Xunit;

namespace Torvomex.Tests
{
	/// <summary>
	/// The shared library: ID3 reading, serial storage and trial rules, FileRenamer's statuses.
	/// </summary>
	public class SharedTests
	{
		[Fact]
		public void Id3CombinedReadsAnId3v1Tag()
		{
			using (TestFolder folder = new TestFolder())
			{
				Id3Combined tag = new Id3Combined();
				// The generated file has track byte 3 and genre code 17, and the test expects them
				// read back as "3" and "Rock".
				tag.Read(folder.Mp3v1("a.mp3", "Title", "Artist", "Album", "1999", 3, 17));
				Assert.Equal(new[] { "Title", "Artist", "Album", "1999", "3", "Rock" },
					new[] { tag.Title, tag.Artist, tag.Album, tag.Year, tag.TrackString, tag.Genre });
			}
		}

		[Fact]
		public void Id3CombinedTakesTheId3v2Tag()
		{
			using (TestFolder folder = new TestFolder())
			{
				Id3Combined tag = new Id3Combined();
				// The file holds only an ID3v2.3 tag, with frames given as id and text pairs. A
				// TRCK value of "4/9" is expected to give TrackString "4", the part before the
				// slash.
				tag.Read(folder.Mp3v2("a.mp3", "TIT2", "Song", "TPE1", "Band", "TALB", "Record", "TYER", "2001", "TRCK", "4/9", "TCON", "Jazz"));
				Assert.Equal(new[] { "Song", "Band", "Record", "2001", "4", "Jazz" },
					new[] { tag.Title, tag.Artist, tag.Album, tag.Year, tag.TrackString, tag.Genre });
			}
		}

		[Fact]
		public void Id3v1GenreFromCodeIsEmptyForAnUnknownCode()
		{
			Assert.Equal("Blues", Id3v1.GenreFromCode(0));
			// Code 0 gives "Blues", and a code past the end of the genre list gives an empty
			// string, not an exception.
			Assert.Equal("", Id3v1.GenreFromCode(255));
		}

		[Fact]
		public void SerialNumbersRoundTripThroughFileAndRegistry()
		{
			SerialNumber serial = SerialNumber.Create("Jane Doe", "TREN123-0000");
			serial.RegDate = new DateTime(2020, 5, 6);
			using (TestFolder folder = new TestFolder())
			{
				Assert.True(SerialNumberIoFile.Write(folder.File("serial.dat"), serial));
				SerialNumber read = SerialNumberIoFile.Read(folder.File("serial.dat"));
				// The file round trip must keep RegDate exactly.
				Assert.Equal(new object[] { "Jane Doe", "TREN123-0000", serial.RegDate }, new object[] { read.User, read.Key, read.RegDate });
			}
			string subKey = Trials.NewSubKey();
			Assert.True(SerialNumberIoRegistry.Write(subKey, serial));
			SerialNumber fromRegistry = SerialNumberIoRegistry.Read(subKey);
			// Only the date part of RegDate is compared after the registry round trip.
			Assert.Equal(new object[] { "Jane Doe", "TREN123-0000", serial.RegDate.Date },
				new object[] { fromRegistry.User, fromRegistry.Key, fromRegistry.RegDate.Date });
			// Reading a subkey nothing was written under returns null.
			Assert.Null(SerialNumberIoRegistry.Read(Trials.NewSubKey()));
		}

		[Fact]
		public void TrialRules()
		{
			SerialNumber trial = SerialNumber.CreateTrial();
			Assert.True(trial.IsTrialOrValid(new eSellerClass(), ProductData.PublisherKey, ProductData.RegCodePrefixList));
			Assert.False(trial.IsValid(new eSellerClass(), ProductData.PublisherKey, ProductData.RegCodePrefixList));
			// A new trial has all 10 days left. A start 3 days ago leaves 10 - 3 = 7, and one 30
			// days ago leaves 0, not -20.
			Assert.Equal(10, trial.DaysLeft(10));
			trial.RegDate = DateTime.Today.AddDays(-3);
			Assert.Equal(7, trial.DaysLeft(10));
			trial.RegDate = DateTime.Today.AddDays(-30);
			Assert.Equal(0, trial.DaysLeft(10));
			// A clock set back gives no days either
			trial.RegDate = DateTime.Today.AddDays(5);
			Assert.Equal(0, trial.DaysLeft(10));

			// Keys: a wrong prefix, or any key the licence library refuses, is not valid
			Assert.False(SerialNumber.Create("Jane", "XXX-1").IsTrialOrValid(new eSellerClass(), ProductData.PublisherKey, ProductData.RegCodePrefixList));
			// The lowercase form of the prefix is also expected to be refused.
			Assert.False(SerialNumber.Create("Jane", "tren123-1").IsValid(new eSellerClass(), ProductData.PublisherKey, ProductData.RegCodePrefixList));
		}

		[Fact]
		public void FileRenamerStatuses()
		{
			FileRenamer renamer = new FileRenamer(Path.GetTempPath(), "a.txt");
			renamer.ChangeNameTo("");
			// ChangeNameTo only sets the status. An empty name is an Error.
			Assert.Equal(new object[] { StatusLevelType.Error, "Empty Name" }, new object[] { renamer.StatusLevel, renamer.StatusMessage });
			renamer.ChangeNameTo("a?b.txt");
			Assert.Equal(new object[] { StatusLevelType.Error, "Invalid Characters" }, new object[] { renamer.StatusLevel, renamer.StatusMessage });
			// DoRename returns false while the status is an Error.
			Assert.False(renamer.DoRename());
			renamer.ChangeNameTo("a.doc");
			Assert.Equal(new object[] { StatusLevelType.Warning, "Extension Changed" }, new object[] { renamer.StatusLevel, renamer.StatusMessage });
			renamer.ChangeNameTo("a.txt");
			// Going back to the current name reports "No Change".
			Assert.Equal("No Change", renamer.StatusMessage);
			renamer.ChangeNameTo("b.txt");
			// A different name with the same extension is PreviewOk, shown green.
			Assert.Equal(new object[] { StatusLevelType.PreviewOk, System.Drawing.Color.Green }, new object[] { renamer.StatusLevel, renamer.StatusColor });
		}

		[Fact]
		public void DoRenameRenamesOnDiskAndReportsAMissingFile()
		{
			using (TestFolder folder = new TestFolder("a.txt"))
			{
				FileRenamer renamer = new FileRenamer(folder.Path, "a.txt");
				renamer.ChangeNameTo("b.txt");
				Assert.True(renamer.DoRename());
				// After a successful rename, OldName holds the new name, so later renames start
				// from b.txt.
				Assert.Equal(new object[] { StatusLevelType.Success, "b.txt" }, new object[] { renamer.StatusLevel, renamer.OldName.Name });
				Assert.Equal(new[] { "b.txt" }, folder.Names());

				FileRenamer missing = new FileRenamer(folder.Path, "gone.txt");
				missing.ChangeNameTo("c.txt");
				// Renaming a file that does not exist returns false and sets the status message to
				// "Cannot Find File".
				Assert.False(missing.DoRename());
				Assert.Equal("Cannot Find File", missing.StatusMessage);
			}
		}
	}
}
