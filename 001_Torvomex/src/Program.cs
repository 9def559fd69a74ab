using System;
using System.Windows.Forms;

namespace Torvomex
{
	/// <summary>
	/// Starts the renamer with its main form.
	/// </summary>
	public class Program
	{
		[STAThread]
		public static void Main()
		{
			Application.EnableVisualStyles();
			Application.Run(new MainForm());
		}
	}
}
