/*
 * Tests cmdren end to end by calling RenameCmd.Program.Main. Each argv is built from a pattern
 * inside a TestFolder and the switch words, and each test checks the exit code and the file names
 * left in the folder. One Run overload also captures what cmdren prints. Param and Args are tested
 * directly on names of several words. Tests that change a static ProductData setting put the old
 * value back in finally, because other tests read the same statics.
 */
using System;
using System.IO;
using RenameCmd;
using Xunit;

namespace Torvomex.Tests
{
	/// <summary>
	/// cmdren through its Main, on files made in a temporary folder.
	/// </summary>
	public class CmdrenTests
	{
		/// <summary>
		/// argv[0] is the pattern inside the temporary folder, so Main searches only that folder.
		/// </summary>
		private static int Run(TestFolder folder, string pattern, params string[] switches)
		{
			string[] argv = new string[switches.Length + 1];
			argv[0] = folder.File(pattern);
			switches.CopyTo(argv, 1);
			return RenameCmd.Program.Main(argv);
		}

		/// <summary>Run, with what cmdren prints.</summary>
		private static int Run(out string output, TestFolder folder, string pattern, params string[] switches)
		{
			StringWriter writer = new StringWriter();
			TextWriter console = Console.Out;
			// Console.Out is swapped only for the call; finally restores it even if Main throws,
			// and only then reads the output.
			Console.SetOut(writer);
			try
			{
				return Run(folder, pattern, switches);
			}
			finally
			{
				Console.SetOut(console);
				output = writer.ToString();
			}
		}

		/// <summary>
		/// One trace: "abc.txt" with "-i X after B" gives "abXc.txt", so "B" matched "b" without
		/// "sensitive". Another: "-number add start # 2 ' '" writes "#", the first number in 2
		/// digits and a space, giving "#01 a.txt".
		/// </summary>
		[Theory]
		[InlineData("a.txt", new[] { "-insert", "new ", "start" }, "new a.txt")]
		[InlineData("abc.txt", new[] { "-i", "X", "column", "2" }, "abXc.txt")]
		[InlineData("abc.txt", new[] { "-i", "X", "after", "B" }, "abXc.txt")]
		[InlineData("abcd.txt", new[] { "-delete", "2", "end" }, "ab.txt")]
		[InlineData("a (1) [2].txt", new[] { "-delete", "between", "paren", "square" }, "a  .txt")]
		[InlineData("a_b_c.txt", new[] { "-replace", "all", "_", " " }, "a b c.txt")]
		[InlineData("a_b_c.txt", new[] { "-r", "last", "_", "-" }, "a_b-c.txt")]
		[InlineData("song 7.txt", new[] { "-number", "extend", "all", "3" }, "song 007.txt")]
		[InlineData("a.txt", new[] { "-number", "add", "start", "#", "2", " " }, "#01 a.txt")]
		public void EachSwitchRenamesTheFiles(string name, string[] switches, string expected)
		{
			using (TestFolder folder = new TestFolder(name))
			{
				Assert.Equal(0, Run(folder, "*.txt", switches));
				Assert.Equal(new[] { expected }, folder.Names());
			}
		}

		[Fact]
		public void SwitchesRunInOrderOnEveryMatchingFile()
		{
			// c_3.doc does not match "*.txt", so it keeps its name.
			using (TestFolder folder = new TestFolder("a_1.txt", "b_2.txt", "c_3.doc"))
			{
				// The replace runs before the insert, and the insert at "end" lands before the
				// extension: "a_1" becomes "a 1", then "a 1x".
				Assert.Equal(0, Run(folder, "*.txt", "-r", "all", "_", " ", "-i", "x", "end"));
				Assert.Equal(new[] { "a 1x.txt", "b 2x.txt", "c_3.doc" }, folder.Names());
			}
		}

		[Fact]
		public void Mp3CommonNamesFilesFromTheirTags()
		{
			using (TestFolder folder = new TestFolder())
			{
				folder.Mp3v1("one.mp3", "Title", "Artist", "Album", "1999", 3, 17);
				folder.Mp3v2("two.mp3", "TIT2", "Song", "TPE1", "Band", "TALB", "Record");
				Assert.Equal(0, Run(folder, "*.mp3", "-mp3", "common", "ArAlTi"));
				// One file is named from v1 tags and the other from v2 frames, with the same
				// ArAlTi layout for both.
				Assert.Equal(new[] { "Artist - Album - Title.mp3", "Band - Record - Song.mp3" }, folder.Names());
			}
		}

		[Fact]
		public void Mp3FreeNamesFilesFromTheTagsChosen()
		{
			using (TestFolder folder = new TestFolder())
			{
				folder.Mp3v1("one.mp3", "Title", "Artist", "Album", "1999", 3, 17);
				// The empty text0 means the name begins with the track, and the expected name
				// shows track 3 written as "03".
				Assert.Equal(0, Run(folder, "*.mp3", "-mf", "", "track", " ", "title", " (", "year", ")"));
				Assert.Equal(new[] { "03 Title (1999).mp3" }, folder.Names());
			}
		}

		/// <summary>
		/// The cases are an unknown switch, an unknown occurrence word, 11 digits, and column 0.
		/// Each must stop before any file is touched.
		/// </summary>
		[Theory]
		[InlineData("-bogus")]
		[InlineData("-replace", "sometimes", "a", "b")]
		[InlineData("-number", "extend", "all", "11")]
		[InlineData("-insert", "x", "column", "0")]
		public void BadSwitchPrintsUsageAndRenamesNothing(params string[] switches)
		{
			using (TestFolder folder = new TestFolder("a_b.txt"))
			{
				string output;
				Assert.Equal(1, Run(out output, folder, "*.txt", switches));
				Assert.Contains("Usage: cmdren", output);
				Assert.Equal(new[] { "a_b.txt" }, folder.Names());
			}
		}

		[Fact]
		public void NoMatchingFileIsAnError()
		{
			using (TestFolder folder = new TestFolder("a_b.txt"))
			{
				Assert.Equal(1, Run(folder, "*.doc", "-r", "all", "_", " "));
			}
		}

		[Fact]
		public void ParamMatchesEachOfItsNamesAndAllWordsOfAName()
		{
			// Three cases: a two-word name consumes both words; the short alias matches alone; and
			// "-delete 2" fails without moving, because Advance runs only after every word has
			// matched.
			Param param = new Param(new string[] { "-delete between", "-db" });
			Args args = new Args(new string[] { "-delete", "between", "x" }, 0);
			Assert.True(param.MatchAndAdvance(args));
			Assert.Equal("x", args.Next());

			args = new Args(new string[] { "-db" }, 0);
			Assert.True(param.MatchAndAdvance(args));
			Assert.Null(args.Next());

			args = new Args(new string[] { "-delete", "2" }, 0);
			Assert.False(param.MatchAndAdvance(args));
			Assert.Equal("-delete", args.Next());
		}

		[Fact]
		public void TrialRunsAreCountedAndEveryNagIntervalthRemindsToRegister()
		{
			// Kept so finally can put it back.
			string countFile = RenameCmd.ProductData.UsageCountFile;
			using (TestFolder folder = new TestFolder("a.txt"))
			{
				RenameCmd.ProductData.UsageCountFile = folder.File("cmdren.ini");
				// Storing NagInterval - 1 makes this run's count reach NagInterval, which triggers
				// the reminder.
				File.WriteAllText(RenameCmd.ProductData.UsageCountFile, (RenameCmd.ProductData.NagInterval - 1).ToString());
				string output;
				try
				{
					Run(out output, folder, "*.txt", "-i", "x", "end");
				}
				finally
				{
					RenameCmd.ProductData.UsageCountFile = countFile;
				}
				Assert.Contains("Please register", output);
				Assert.Equal(RenameCmd.ProductData.NagInterval.ToString(), File.ReadAllText(folder.File("cmdren.ini")));
			}
		}

		[Fact]
		public void ExpiredTrialRefusesToRename()
		{
			string subKey = RenameCmd.ProductData.RegistrySubKey;
			// Points the trial lookup at the subkey Trials.Expired returns for the evaluation
			// length.
			RenameCmd.ProductData.RegistrySubKey = Trials.Expired(RenameCmd.ProductData.TotalEvaluationDays);
			try
			{
				using (TestFolder folder = new TestFolder("a_b.txt"))
				{
					// The refusal returns 1 before any switch is parsed, so the file keeps its
					// name.
					Assert.Equal(1, Run(folder, "*.txt", "-r", "all", "_", " "));
					Assert.Equal(new[] { "a_b.txt" }, folder.Names());
				}
			}
			finally
			{
				RenameCmd.ProductData.RegistrySubKey = subKey;
			}
		}
	}
}
