using System;
using System.Globalization;
using System.Text;
using Microsoft.Win32;

namespace Common
{
	// Class to hold serial number manager registry location keys
	public class SerialNumberIoRegistry
	{
		// Base key path relative to HKEY_LOCAL_MACHINE
		private	const string	regBaseKey = @"Software\Microsoft\";
		// Values to get and set
		private	const string	regValueUser = @"Resu";
		private	const string	regValueCode = @"Edoc";
		private	const string	regValueDate = @"Etad";

		/////////////////
		// Public helpers
		/////////////////

		// Calculate the Rot13 of a string
		public static string Rot13(string str)
		{
			StringBuilder sb = new StringBuilder(str);

			for (int i = 0; i < sb.Length; i++)
			{
				char c = sb[i];

				if (c >= 'a' && c <= 'z')
					sb[i] = (char)((((short)c - (short)'a') + 13)
							  % 26 + (short)'a');
				if (c >= 'A' && c <= 'Z') 
					sb[i] = (char)((((short)c - (short)'A') + 13)
							  % 26 + (short)'A');
				if (c >= '0' && c <= '9')
					sb[i] = (char)((((short)c - (short)'0') + 5)
							% 10 + (short)'0');
			}

			return sb.ToString();
		} // Rot13()

		//////////
		// Methods
		//////////

		// Read reg key and return values to caller
		public static SerialNumber Read(string regSubKey)
		{
			string keyPath = regBaseKey + regSubKey;

			// Read in values and decode Rot13
				RegistryKey key = Registry.LocalMachine.OpenSubKey(keyPath);
			if (key == null)
				return null; 

			string regDat = Rot13((string)key.GetValue(regValueDate, ""));
			DateTime regDate = DateTime.MinValue;
			try 
			{
				regDate = DateTime.ParseExact(regDat, "yyyyMMdd",
							CultureInfo.CurrentCulture);
			} 
			catch (Exception) 
			{
				return null; 
			}

			SerialNumber serial = new SerialNumber();
			serial.User    = Rot13((string)key.GetValue(regValueUser, ""));
			serial.Key     = Rot13((string)key.GetValue(regValueCode, ""));
			serial.RegDate = regDate;

			return serial;
		} // Read()

		// Write values back to the registry
		public static bool Write(string regSubKey, SerialNumber serial)
		{
			string keyPath = regBaseKey + regSubKey;

			// Use CreateSubKey() instead or OpenSubKey() to make
			// sure it is writable
			RegistryKey key = Registry.LocalMachine.CreateSubKey(keyPath);
			if (key == null)
				return false; 

			key.SetValue(regValueUser, Rot13(serial.User));  
			key.SetValue(regValueCode, Rot13(serial.Key));  
			key.SetValue(regValueDate, 
				Rot13(serial.RegDate.ToString("yyyyMMdd")));  

			return true;
		} // Write()
	} // SerialNumberIoRegistry
} // namespace Common
