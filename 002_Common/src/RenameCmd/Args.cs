using System;

namespace RenameCmd
{
	/// <summary>
	/// The command line arguments, read one after the other.
	/// </summary>
	public class Args
	{
		private string[] m_Args;
		private int m_Index;

		public Args(string[] args, int start)
		{
			m_Args = args;
			m_Index = start;
		}

		// The current argument, or null at the end
		public string Next()
		{
			return Peek(0);
		}

		// The argument offset places after the current one, or null past the end
		public string Peek(int offset)
		{
			if (m_Index + offset < m_Args.Length)
				return m_Args[m_Index + offset];
			return null;
		}

		// Move on to the next argument
		public void Advance()
		{
			if (m_Index < m_Args.Length)
				m_Index++;
		}
	} // Args
} // RenameCmd
