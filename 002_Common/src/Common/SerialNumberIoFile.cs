using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace Common
{
	public class SerialNumberIoFile
	{
		// Serial number signature
		public static readonly string SIGNATURE = "SN10";

		// PRIVATE

		private static byte[] ConvertToBinary(SerialNumber serial)
		{
			// Format a string to hold the User, Key and RegDate fields
			string s = String.Format("{0}\0{1}\0{2}\0{3:yyyyMMdd}", 
						   SIGNATURE, serial.User, serial.Key, serial.RegDate);

			// Convert string to ASCII
			// Encode the contents to "non-ascii" into ~x
			Encoding ascii    = new ASCIIEncoding();
			byte[]   sBytes   = ascii.GetBytes(s);
			int i;
			for (i = 4; i < sBytes.Length; ++i)
			{
				if (sBytes[i] != 0)
				{
					sBytes[i] = (byte)(~(sBytes[i]));
				}
			}

			// Return formated string as array of bytes
			return sBytes;
		} // ConvertToBinary()

		private static SerialNumber ConvertFromBinary(byte[] buffer)
		{
			Encoding ascii      = new ASCIIEncoding();

			// Check signature, so we are sure this a serial number file
			if (buffer.Length < 4 || ascii.GetString(buffer, 0, 4) != SIGNATURE)
			{
				return null;
			}

			// Decode the contents
			int i;
			for (i = 4; i < buffer.Length; ++i)
			{
				if (buffer[i] != 0)
				{
					buffer[i] = (byte)(~(buffer[i]));
				}
			}

			// Convert from ASCII array of bytes to string
			string inString = ascii.GetString(buffer);

			// Split contents at the null separators
			string[] array = inString.Split('\0');

			if (array.Length < 4)
			{
				return null;
			}

			string user   = array[1];
			string key    = array[2];
			string regDat = array[3];

			// Convert input Date to DateTime object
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

			// 	Create the new serial number instance
			SerialNumber serial = new SerialNumber();
			serial.User    = user;
			serial.Key     = key;
			serial.RegDate = regDate;

			// Return SerialNumber instance to caller
			return serial;
		} // ConvertFromBinary()

		// PUBLIC

		public static SerialNumber Read(string file)
		{
			// Attempt to open file
			FileStream fs = null;
			try 
			{
				fs = new FileStream(file, FileMode.Open);
			}
			catch (Exception)
			{
				return null;
			}

			// Determine length of file. Do not load potentially big file.
			long size = fs.Length;
			if (size > 256)
			{
				size = 256;
			}

			// Create array and read in first 256 bytes of file
			byte[] buffer = new byte[size];
			fs.Read(buffer, 0, buffer.Length);
			fs.Close();

			// Create and fill in serial instance from buffer
			SerialNumber serial = ConvertFromBinary(buffer);
			if (serial == null)
			{
				return null;
			}

			// Return SerialNumber instance to caller
			return serial;
		} // Read()

		public static bool Write(string file, SerialNumber serial)
		{
			// Create a new file
			Stream fs;
			try
			{
				fs = new FileStream(file, FileMode.Create);
			}
			catch (Exception)
			{
				return false;
			}

			// Convert serial number to binary array
			byte[] binary = ConvertToBinary(serial);

			// Write binary data to file
			fs.Write(binary, 0, binary.Length);
			fs.Close();

			return true;
		} // Write()

	} // class SerialNumberIoFile
} // namespace Common
