using System;

namespace RenameCmd
{
	/// <summary>
	/// One rename action of the command line: its Param names it, Parse reads its arguments
	/// and Preview applies it to a file's renamer.
	/// </summary>
	public abstract class Switch
	{
		private Param m_Param;

		public Switch(Param param)
		{
			m_Param = param;
		}

		// Does this switch stand at the current argument? If so, move past its name
		public bool MatchAndAdvance(Args args)
		{
			return m_Param.MatchAndAdvance(args);
		}

		// Create a switch from the arguments after its name, or return null if they are bad
		public abstract Switch Parse(Args args);

		// Apply the switch to the new name of a file
		public abstract void Preview(Torvomex.FileRenamer renamer, int index, bool isExtIncluded);

		// The number in str, or -1 if it is not a number from min to max
		public static int TryParse(string str, int min, int max)
		{
			int value = Common.Utils.TryParse(str);
			if (value < min || value > max)
				return -1;
			return value;
		}

		// Does the argument start a switch?
		public static bool IsSwitch(string str)
		{
			return str.StartsWith("-");
		}
	} // Switch
} // RenameCmd
