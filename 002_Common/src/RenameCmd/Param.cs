using System;

namespace RenameCmd
{
	/// <summary>
	/// A switch or option word and its other names. A name of several words, such as
	/// "-delete between", matches that many arguments.
	/// </summary>
	public class Param
	{
		private string[] m_Names;

		public Param(string[] names)
		{
			m_Names = names;
		}

		// If one of the names stands at the current argument, move past it and return true
		public bool MatchAndAdvance(Args args)
		{
			foreach (string name in m_Names)
			{
				string[] words = name.Split(' ');
				bool match = true;
				for (int i = 0; i < words.Length && match; i++)
				{
					string arg = args.Peek(i);
					match = arg != null && string.Compare(arg, words[i], true) == 0;
				}
				if (match)
				{
					for (int i = 0; i < words.Length; i++)
						args.Advance();
					return true;
				}
			}
			return false;
		}
	} // Param
} // RenameCmd
