/*
 * Runs the command-line renamer in three stages, and any failure before renaming prints a message
 * and returns 1. First comes the trial check. Then argv[1] onward is read into configured
 * switches: each entry of Switches serves as a prototype, found by MatchAndAdvance and built by
 * Parse. Finally argv[0] is expanded to the matching files in its folder, sorted, and the switches
 * are applied to each file in command-line order. Returning 0 means renaming was reached, whatever
 * each file's status.
 */
using System;
using System.Collections;
using System.IO;
using Common;
using ESELLERATECONTROL350Lib;

namespace RenameCmd
{
	/// <summary>
	/// cmdren: renames the files that match a name or pattern with the given switches.
	/// </summary>
	public class Program
	{
		// A switch whose name begins with another's comes before it
		private static Switch[] Switches = new Switch[] {
			new SwitchInsert(),
			new SwitchDeleteBetween(),
			new SwitchDelete(),
			new SwitchReplace(),
			new SwitchNumberExtend(),
			new SwitchNumberAdd(),
			new SwitchMp3Common(),
			new SwitchMp3Free()
		};

		private static readonly string Usage =
			"Usage: " + ProductData.CmdName + " <files> <switch> [<switch> ...]\n" +
			"  -insert|-i <text> start|end|column <n>|before <text>|after <text> [sensitive]\n" +
			"  -delete|-d <count> start|end|column <n>|before <text>|after <text> [sensitive]\n" +
			"  -delete between|-db [paren] [square] [curly]\n" +
			"  -replace|-r all|1st|2nd|3rd|last <text> <with> [sensitive]\n" +
			"  -number extend|-ne all|1st|2nd|3rd|last <digits>\n" +
			"  -number add|-na [start|end|none] <text1> <digits> <text2> [<start> [<increment>]]\n" +
			"  -mp3 common|-mc TrTi|ArTi|ArAlTi|TrAlTiYe|TrArAlTi|TrArTi|TrTiYe [noskip]\n" +
			"  -mp3 free|-mf <text0> <tag> <text1> [<tag> <text2> [<tag> <text3>]] [noskip]\n" +
			"     tags: title artist album track year genre comment oldname";

		public static int Main(string[] argv)
		{
			Console.WriteLine("{0} {1} - {2}", ProductData.Name, ProductData.Version, ProductData.Company);

			// Trial check
			SerialNumber serial = SerialNumberIoRegistry.Read(ProductData.RegistrySubKey);
			// On the first run there is no serial in the registry, so a trial serial is created
			// and stored; later runs read that one back.
			if (serial == null)
			{
				serial = SerialNumber.CreateTrial();
				SerialNumberIoRegistry.Write(ProductData.RegistrySubKey, serial);
			}
			if (!serial.IsTrialOrValid(new eSellerClass(), ProductData.PublisherKey, ProductData.RegCodePrefixList))
			{
				Console.WriteLine("The serial number is not valid.");
				return 1;
			}
			if (serial.IsTrial())
			{
				int daysLeft = serial.DaysLeft(ProductData.TotalEvaluationDays);
				// A trial with no days left stops here, before the usage count or any argument is
				// looked at.
				if (daysLeft == 0)
				{
					Console.WriteLine("The evaluation period has expired. Please register at {0}", ProductData.HomePageUrl);
					return 1;
				}
				Console.WriteLine("Evaluation copy: {0} days left.", daysLeft);
				int count = 1;
				// The count file holds the number of trial runs. If it is missing the count is 1,
				// and unreadable text counts as 0, giving 1. If the file holds NagInterval - 1,
				// this run stores NagInterval, and since that is a multiple of NagInterval the
				// reminder is printed.
				if (File.Exists(ProductData.UsageCountFile))
					count = Utils.TryParse0(File.ReadAllText(ProductData.UsageCountFile).Trim()) + 1;
				File.WriteAllText(ProductData.UsageCountFile, count.ToString());
				if (count % ProductData.NagInterval == 0)
					Console.WriteLine("You have used {0} {1} times. Please register it for {2} at {3}",
						ProductData.CmdName, count, ProductData.Prize, ProductData.HomePageUrl);
			}

			// Switches
			if (argv.Length < 2)
			{
				// At least the file pattern and one switch word are needed.
				Console.WriteLine(Usage);
				return 1;
			}
			// The index starts at 1 because argv[0] is the file pattern, not a switch.
			Args args = new Args(argv, 1);
			ArrayList switches = new ArrayList();
			// Each pass either consumes a switch name and its arguments or returns 1, so the loop
			// always moves forward and ends.
			while (args.Next() != null)
			{
				// The name is taken before matching because MatchAndAdvance moves past it, and the
				// error messages need it.
				string name = args.Next();
				Switch found = null;
				foreach (Switch sw in Switches)
				{
					// The first matching switch wins, which is why Switches lists a longer name
					// ahead of any name it begins with.
					if (sw.MatchAndAdvance(args))
					{
						found = sw.Parse(args);
						if (found == null)
						{
							Console.WriteLine("Bad arguments for switch '{0}'.", name);
							Console.WriteLine(Usage);
							return 1;
						}
						break;
					}
				}
				if (found == null)
				{
					Console.WriteLine("Unknown switch '{0}'.", name);
					Console.WriteLine(Usage);
					return 1;
				}
				switches.Add(found);
			}

			// Files
			string folder = Path.GetDirectoryName(argv[0]);
			// A pattern without a folder part, such as "*.txt", has an empty directory name, so
			// the current folder is used.
			if (folder == null || folder.Length == 0)
				folder = ".";
			string[] files = new string[0];
			if (Directory.Exists(folder))
				files = Directory.GetFiles(folder, Path.GetFileName(argv[0]));
			if (files.Length == 0)
			{
				Console.WriteLine("No files match '{0}'.", argv[0]);
				Console.WriteLine(Usage);
				return 1;
			}
			// Sorting fixes the order, so the index i passed to each switch follows the file
			// names.
			Array.Sort(files);

			// Rename
			for (int i = 0; i < files.Length; i++)
			{
				Torvomex.FileRenamer renamer = new Torvomex.FileRenamer(Path.GetDirectoryName(Path.GetFullPath(files[i])), Path.GetFileName(files[i]));
				foreach (Switch sw in switches)
				{
					// false keeps the extension out of every switch's changes.
					sw.Preview(renamer, i, false);
				}
				// The old name is taken before DoRename for the printed "old -> new" line.
				string oldName = renamer.OldName.Name;
				renamer.DoRename();
				Console.WriteLine("{0} -> {1} : {2}", oldName, renamer.NewName.Name, renamer.StatusMessage);
			}
			// 0 is returned even if some files got an error status; those statuses are only
			// printed.
			return 0;
		}
	} // Program
} // RenameCmd
