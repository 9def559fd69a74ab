/*
 * Declares the shell32 SHGetFileInfo call with the flags, attributes and structure it needs, which
 * IconManager uses to fetch small icons as handles, and the user32 DestroyIcon call that releases them.
 */
using System;
using System.Runtime.InteropServices;

namespace Torvomex
{
	public class Win32
	{
		public const uint FILE_ATTRIBUTE_NORMAL		= 128;
		public const uint FILE_ATTRIBUTE_DIRECTORY	= 16;

		public const int SHGFI_ICON				= 0x000000100;	// get icon
		public const int SHGFI_SYSICONINDEX		= 0x000004000;	// get system icon index
		public const int SHGFI_SMALLICON		= 0x000000001;	// get small icon
		public const int SHGFI_LARGEICON		= 0x000000000;	// get large icon
		public const int SHGFI_USEFILEATTRIBUTES= 0x000000010;	// get icon based on file attributes
		
		/// <summary>
		/// Sequential layout with CharSet.Auto lets the marshaller pass the structure in the layout
		/// the native call fills, and the fixed-length strings take its text buffers.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Auto)]
		public struct SHFILEINFO
		{
			public IntPtr	hIcon;			// out: icon
			public int		iIcon;			// out: icon index
			public int		dwAttributes;	// out: SFGAO_ flags
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=260)]
			public string	szDisplayName;	// out: display name (or path)
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=80)]
			public string	szTypeName;		// out: type name
		}

		/// <summary>
		/// Results come back through psfi, whose size must be passed in cbSizeFileInfo, and the
		/// return value is not used here.
		/// </summary>
		[DllImport("shell32.dll")]
		public static extern IntPtr SHGetFileInfo(string pszPath,
			uint dwFileAttributes,
			ref SHFILEINFO psfi,
			uint cbSizeFileInfo,
			uint uFlags);

		/// <summary>
		/// Releases an icon handle that SHGetFileInfo handed out.
		/// </summary>
		[DllImport("user32.dll")]
		public static extern bool DestroyIcon(IntPtr hIcon);
	}
}
