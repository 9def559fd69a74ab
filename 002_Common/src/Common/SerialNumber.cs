using System;
using ESELLERATECONTROL350Lib;

namespace Common
{
	/// <summary>
	/// Holds a user name, serial key and registration date.
	/// </summary>
	public class SerialNumber
	{
		private static readonly string TRIAL_USER = "Evaluation Copy";
		private static readonly string TRIAL_KEY  = "Evaluation Copy";

		// Public properties
		public string   User = "";
		public string   Key  = "";
		public DateTime RegDate = DateTime.MinValue;

		// Constructors
		public SerialNumber()
		{
		}

		/////////////////
		// Public methods
		/////////////////

		// Create Trial and Validate functions

		public static SerialNumber CreateTrial()
		{
			SerialNumber sn = new SerialNumber();
			sn.User      = TRIAL_USER;
			sn.Key       = TRIAL_KEY;
			sn.RegDate   = DateTime.Now;
			return sn;
		} // CreateTrial()

		public static SerialNumber Create(string user, string key)
		{
			SerialNumber sn = new SerialNumber();
			sn.User    = user;
			sn.Key     = key;
			sn.RegDate = DateTime.Now;
			return sn;
		} // Create()

		public bool IsTrial()
		{
			return User == TRIAL_USER && Key == TRIAL_KEY;
		} // IsTrial()

		public bool IsValid(eSellerClass eSeller, string publisherKey,
			string[] prefixList)
		{
			if (IsTrial())
			{
				return false;
			}

			int error = -1;

			// Check if the Key has a valid prefix (looking up in a prefix string array)
            // to catch an illegal key as quickly as possible
            string key = Key.ToLower();
		    bool cont = false;
			foreach (string prefix in prefixList)
			{
				if (key.StartsWith(prefix.ToLower()))
				{
					cont = true;
				}
			}
			if (cont == false)
			{
				return false;
			}

			// Test
			error = eSeller.ValidateSerialNumber(Key, User, "", publisherKey);

			// Any error is bad
			return (error >= 0);
		} // IsValid

		public bool IsTrialOrValid(eSellerClass eSeller, string publisherKey,
			string[] prefixList)
		{
			return IsTrial() || IsValid(eSeller, publisherKey, prefixList);
		} // IsTrialOrValid()

		// DaysPassed()
		// Return the number of days since the order time.

		public int DaysPassed()
		{
			TimeSpan daysPassed = DateTime.Today - RegDate;
			return daysPassed.Days;
		} // DaysPassed();

		// DaysLeft()
		// Return the number of days left in trial period.

		public int DaysLeft(int daysTotal)
		{
			int daysPassed = DaysPassed();
			int daysLeft   = daysTotal - daysPassed;

			// If the time has been modified to an earlier time this may
			// happen. In either case return zero if this happens.
			if (daysPassed < 0 || daysLeft < 0)
				return 0;

			return daysLeft;
		} // DaysLeft();

	} // class SerialNumber
} // namespace Common
