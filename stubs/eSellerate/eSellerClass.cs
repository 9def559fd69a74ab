// STAND-IN for the maker's eSellerate licence library (ESELLERATECONTROL350Lib), which cannot be
// had here. It holds only what the program calls, and it refuses every serial number.
namespace ESELLERATECONTROL350Lib
{
	public class eSellerClass
	{
		// The real library checks a key against the publisher's data; this stand-in never
		// accepts one, so only a trial can run.
		public int ValidateSerialNumber(string serialNumber, string name, string extraData, string publisherKey)
		{
			return -1;
		}
	}
}
