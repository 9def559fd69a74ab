/*
 * Holds a file name as three parts (folder, name without extension and extension) and rebuilds
 * short or full names by concatenation. The setters normalize the parts, so the folder always ends
 * with a backslash and a nonempty extension always starts with a dot; for example, "C:\a\b.txt"
 * gives "C:\a\", "b" and ".txt".
 */
using System;

namespace Torvomex
{
	public class FileName
	{
		string ext			=null;
		string nameWoutExt	=null;
		string path			=null;

		public FileName(string fullName)
		{
			FullName=fullName;
		}
		public FileName(string path, string name)
		{
			Path=path;
			Name=name;
		}
		public FileName(string path, string nameWoutExt, string ext)
		{
			Path		=path;
			NameWoutExt	=nameWoutExt;
			Ext			=ext;
		}
		public FileName(FileName fileName)
		{
			Path		=fileName.Path;
			NameWoutExt	=fileName.NameWoutExt;
			Ext			=fileName.Ext;
		}

		public string Ext
		{
			get	{return ext;}
			set
			{
				ext=value;
				// "txt" becomes ".txt", and an empty string stays empty.
				if(ext.Length>0 && ext[0]!='.')
					ext="."+ext;
			}
		}
		public string NameWoutExt
		{
			get	{return nameWoutExt;}
			set{nameWoutExt=value;}
		}
		public string Name
		{
			get{return nameWoutExt+ext;}
			set
			{
				// Only the last extension is split off, so "x.tar.gz" gives "x.tar" and ".gz".
				Ext			=System.IO.Path.GetExtension(value);
				NameWoutExt	=value.Substring(0,value.Length-Ext.Length);
			}
		}
		public string GetName(bool isExtIncluded)
		{
			if(isExtIncluded)
				return Name;
			return NameWoutExt;
		}
		public void SetName(string name, bool isExtIncluded)
		{
			if(isExtIncluded)
				Name=name;
			else
				NameWoutExt=name;
		}

		public string Path
		{
			get	{return path;}
			set
			{
				path=value;
				if(!path.EndsWith("\\"))
					path+="\\";
			}
		}
		public string FullName
		{
			get{return path+nameWoutExt+ext;}
			set
			{
				string name	=System.IO.Path.GetFileName(value);
				// A value with no folder leaves an empty string here, which the Path setter turns
				// into "\".
				Path		=value.Substring(0,value.Length-name.Length);
				Name		=name;
			}
		}
	}
}
