/*
 * Caches small shell icons in a caller's ImageList and hands out their indexes. The constructor
 * appends a generic folder icon and a generic file icon. After that, each extension or drive
 * string not seen before triggers one SHGetFileInfo call, appends the icon and records a
 * name-index pair, so later lookups reuse it. Lookups ignore case and move each hit one step
 * forward in the list.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;

namespace Torvomex
{
	public class IconManager
	{
		public System.Windows.Forms.ImageList List;

		public int GenericIconIndexForParent;
		public int GenericIconIndexForFolder;
		public int GenericIconIndexForFile;

		/// <summary>
		/// Holds NameIndexPair entries that are searched linearly by SearchInNameIndexList.
		/// </summary>
		ArrayList NameIndexList = new ArrayList();

		public IconManager(ImageList list, int parentIconIndex)
		{
			List=list;

			GenericIconIndexForParent=parentIconIndex;

			Icon icon;
			icon=GetSystemIcon("",true);
			List.Images.Add(icon);
			GenericIconIndexForFolder=List.Images.Count-1;

			icon=GetSystemIcon("",false);
			List.Images.Add(icon);
			GenericIconIndexForFile=List.Images.Count-1;
		}

		public int IconIndexForDrive(string drive)
		{
			// A drive string such as "C:\" acts as its own cache key.
			return IconIndexForExtension(drive);
		}
		public int IconIndexForFolder()
		{
			return GenericIconIndexForFolder;
		}
		public int IconIndexForFile(string file)
		{
			string ext=System.IO.Path.GetExtension(file);
			// Files without an extension share the generic file icon and add no cache entry.
			if(ext=="")
				return GenericIconIndexForFile;
			else
				return IconIndexForExtension(ext);
		}

		int IconIndexForExtension(string ext)
		{
			int index=SearchInNameIndexList(ext);
			if(index==-1)
			{
				Icon icon=GetSystemIcon(ext,false);
				List.Images.Add(icon);
				index=List.Images.Count-1;
				NameIndexList.Add(new NameIndexPair(ext,index));
			}
			return index;
		}

		private int SearchInNameIndexList(string ext)
		{
			for(int i=0;i<NameIndexList.Count;i++)
			{
				NameIndexPair pair=(NameIndexPair)NameIndexList[i];
				if(string.Compare(pair.Name,ext,true)==0)
				{
					// A hit at position 2 or later swaps with its predecessor, so a hit at 3 moves
					// to 2, and entries at 0 and 1 stay put.
					if(i>1) // push pair up for faster search
					{
						NameIndexList[i]=NameIndexList[i-1];
						NameIndexList[i-1]=pair;
					}
					return pair.Index;
				}
			}
			return -1;
		}

		private static Icon GetSystemIcon(string path, bool isDirectory)
		{
			// prepare parameters
			Win32.SHFILEINFO shFileInfo=new Win32.SHFILEINFO();
			// SHGFI_USEFILEATTRIBUTES makes the shell derive the icon from the name and the given
			// attributes, so an extension alone such as ".txt" is enough.
			uint flags=Win32.SHGFI_ICON|Win32.SHGFI_SMALLICON|Win32.SHGFI_USEFILEATTRIBUTES;
			uint attributes=Win32.FILE_ATTRIBUTE_NORMAL;

			if(isDirectory) // empty path is enough for directory default icon
			{
				path="";
				attributes=Win32.FILE_ATTRIBUTE_DIRECTORY;
			}

			// call win32 function
			Win32.SHGetFileInfo(path,attributes,ref shFileInfo,(uint)Marshal.SizeOf(shFileInfo),flags);

			// return a copy of the icon and release the handle
			Icon icon=(Icon)System.Drawing.Icon.FromHandle(shFileInfo.hIcon).Clone();
			Win32.DestroyIcon(shFileInfo.hIcon);
			return icon;
		}

		class NameIndexPair
		{
			public string Name;
			public int	Index;

			public NameIndexPair(string name, int index)
			{
				Name	= name;
				Index	= index;
			}
		}
	}
}
