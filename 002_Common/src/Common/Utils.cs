using System;

namespace Common
{
	public class Utils
	{
		// Return the number in str, or -1 if str is not a number.
		public static int TryParse(string str)
		{
			int ret = -1;
			try
			{
				ret = Convert.ToInt32(str);
			}
			catch (Exception)
			{
			}
			return ret;
		}

		// Return the number in str, or 0 if str is not a number.
		public static int TryParse0(string str)
		{
			int ret = 0;
			try
			{
				ret = Convert.ToInt32(str);
			}
			catch (Exception)
			{
			}
			return ret;
		}
	}
}
