/*
 * Gathers product, pricing, support, trial and store settings as static members for the rest of
 * the program to read. Most are compile-time constants. HelpFile, RegistrySubKey and
 * RegCodePrefixList are static fields, and HelpFile is built from Application.StartupPath when the
 * class is first used.
 */
using System;
using System.Windows.Forms;

namespace Torvomex
{
	/// <summary>
	/// Holds product editions, version & site information.
	/// </summary>
	public class ProductData
	{
		// Company information
		public const string Company = "Bluefield Studio";

		// Product Name and Version
		public const string Name = "Complete File Renamer";
		/// <summary>
		/// As a const, this value is copied into each assembly that reads it when that assembly is
		/// compiled.
		/// </summary>
		public const string Version = "2.0";

		// eSellerate Product Info
		public const string Prize	 = "14.95 USD";

		// General Info
		public const string HomePageUrl = @"http://www.bluefieldstudio.example/winrenamer";
		/// <summary>
		/// Prefixes the support address with "mailto:" so it can be opened as a mail link; the
		/// string is rebuilt on every get.
		/// </summary>
		public static string eMailUrl
		{
			get { return @"mailto:" + ProductData.eMail; }
		}
		public const string eMail = "support@bluefieldstudio.example";

		// Demo system
		public const int TotalEvaluationDays = 10;
		public const int NagInterval = 50;

		// eSellerate Information
		public const string WebStoreUrl = @"http://store.eSellerate.net/s.aspx?s=STORE_ID";

		// Preview/Evaluation Information:
		public const string PreviewCert = "";

		// PublisherId
		public const string PublisherId = "PUBLISHER_ID";

		// eSellerate Integrated Software ID
		public const string IntegratedSellerId = "INTEGRATED_SELLER_ID";

		// Publisher Key
		public const string PublisherKey = "PUBLISHER_KEY";

		// eSellerate PartnerId
		public const string AffiliateId = "";

		// used when storing app data
		public static string HelpFile = Application.StartupPath + @"\Help.htm";
		public static string RegistrySubKey = @"MVoiceWr2";
		public static string[] RegCodePrefixList = new String[] {"TREN123", "TSCFR20"};
	}
}
