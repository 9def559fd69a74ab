/*
 * Holds the product's identity, evaluation limits, registration code prefixes and web store
 * settings as public constants and static fields, so other code reads them straight from the type
 * without making an instance.
 */
using System;
using System.Windows.Forms;
namespace RenameCmd
{
	/// <summary>
	/// Summary for ProductData
	/// </summary>
	public class ProductData
	{
		public const string Company = "Example Soft";
		public const string Name = "Command Line File Renamer";
		public const string Version = "1.0";
		public const string Prize = "14.95 USD";
		public const string CmdName = "cmdren";
		public const string HomePageUrl = "http://www.renamer.example/winrenamer";
		public const string eMail = "support@renamer.example";
		/// <summary>
		/// Built on each read by putting the mail scheme in front of eMail.
		/// </summary>
		public static string eMailUrl { get { return "mailto:" + eMail; } }
		/// <summary>
		/// Resolved once, from the folder of the running executable, so the help page is looked for
		/// beside the program.
		/// </summary>
		public static string HelpFile = Application.StartupPath + "\\Help.htm";
		public static string RegistrySubKey = "MVoiceWr2";
		/// <summary>
		/// The usage count file sits beside the executable and takes its name from CmdName plus
		/// ".ini", so changing CmdName moves it.
		/// </summary>
		public static string UsageCountFile = Application.StartupPath + "\\" + CmdName + ".ini";

		// evaluation
		public const int TotalEvaluationDays = 10;
		public const int NagInterval = 50;

		// reg code begins
		public	static string[] RegCodePrefixList = { 
												  "TREN123",
												  "TSCFR20",
												  };

		// eSellerate ProductData
		public const string WebStoreUrl = "http://store.eSellerate.net/s.aspx?s=YOUR_STORE_ID";
		public const string PreviewCert = "";
		public const string PublisherId = "YOUR_PUBLISHER_ID";
		public const string IntegratedSellerId = "YOUR_SELLER_ID";
		public const string PublisherKey = "YOUR_PUBLISHER_KEY";
		public const string AffiliateId = "";
	}
}
