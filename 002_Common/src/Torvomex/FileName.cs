/*
 * Holds a file path split into folder, base name and extension, kept in two normalised forms: Path
 * ends in a backslash, and a non-empty Ext starts with a period. Every constructor and the Name
 * and FullName setters go through these property setters, so FullName is just their concatenation.
 */
using System;

namespace Torvomex
{
	public class FileName 
	{
		private string ext = null;
		private string nameWoutExt = null;
		private string path = null;

		public FileName(string fullName)
		{
			FullName = fullName;
		}

		public FileName(string path, string name)
		{
			Path = path;
			Name = name;
		}

		public FileName(string path, string nameWoutExt, string ext)
		{
			Path = path;
			NameWoutExt = nameWoutExt;
			Ext = ext;
		}

		public FileName(FileName fileName)
		{
			Path = fileName.Path;
			NameWoutExt = fileName.NameWoutExt;
			Ext = fileName.Ext;
		}

		public string Ext 
		{
			get 
			{
				return ext;
			}
			set 
			{
				ext = value;
				if(ext.Length > 0)
				{
					if(ext[0] != '.')
					{
						ext = '.' + ext;
					}
				}
			}
		}

		public string NameWoutExt 
		{
			get 
			{
				return nameWoutExt;
			}
			set 
			{
				nameWoutExt = value;
			}
		}

		public string Name 
		{
			get 
			{
				return nameWoutExt + ext;
			}
			set 
			{
				// GetExtension takes only the text after the last period, so "archive.tar.gz"
				// gives Ext ".gz" and NameWoutExt "archive.tar". A name with no period gets an
				// empty Ext.
				Ext = System.IO.Path.GetExtension(value);
				NameWoutExt = value.Substring(0, value.Length - Ext.Length);
			}
		}

		public string GetName(bool isExtIncluded)
		{
			if(isExtIncluded)
			{
				return Name;
			}
			else
			{
				return NameWoutExt;
			}
		}

		public void SetName(string name, bool isExtIncluded)
		{
			if(isExtIncluded)
			{
				Name = name;
			}
			else
			{
				NameWoutExt = name;
			}
		}

		public string Path 
		{
			get 
			{
				return path;
			}
			set 
			{
				path = value;
				if(!path.EndsWith(@"\"))
				{
					path += @"\";
				}
			}
		}

		public string FullName 
		{
			get 
			{
				return path + nameWoutExt + ext;
			}
			set 
			{
				string str = System.IO.Path.GetFileName(value);
				Path = value.Substring(0, value.Length - str.Length);
				Name = str;
			}
		}
	}
}
