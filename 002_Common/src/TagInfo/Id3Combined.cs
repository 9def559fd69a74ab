/*
 * Merges ID3 tag data for one file into one set of string fields, preferring version 2 values and
 * using version 1 only for fields left empty. Read stores the path and copies every field from an
 * Id3v2 read when that reports a tag. It then reads Id3v1 only if some field is still empty or
 * Track is 0.
 */
using System.IO;
using Common;

namespace TagInfo
{
	public class Id3Combined 
	{

		public string File;
		public bool HasId3v1;
		public bool HasId3v2;

		public string Title;
		public string Artist;
		public string Album;
		public string Year;
		public string Comment;
		public string Genre;
		public string TrackString;

		public bool HasTag 
		{
			get 
			{
				return HasId3v1 || HasId3v2;
			}
		}

		public byte Track 
		{
			get 
			{
				// Derived from TrackString through Utils.TryParse0 and narrowed to a byte. The
				// early-exit test in Read and the tag-based renamers treat 0 as no track.
				return (byte)Utils.TryParse0(TrackString);
			}
		}

		public Id3Combined() 
		{
			File = "";
			HasId3v1 = false;
			HasId3v2 = false;
			Title = "";
			Artist = "";
			Album = "";
			Year = "";
			Comment = "";
			TrackString = "";
			Genre = "";
		}

		public void Read(string file) 
		{
			File = file;

			// Read IDv2 tags
			Id3v2 v2Tag = new Id3v2();
			v2Tag.Read(File);
			if (v2Tag.HasTag) 
			{	// Get info
				Title = v2Tag.Title;
				Artist = v2Tag.Artist;
				Album = v2Tag.Album;
				Year = v2Tag.Year;
				Comment = v2Tag.Comment;
				TrackString = v2Tag.TrackString;
				Genre = v2Tag.Genre;
			}

			// Return early if we got everything we want
			if (Title != "" && Artist != "" && Album != "" && Year != "" && Comment != "" && Track != 0 && Genre != "") 
			{
				return;
			}

			// Read IDv1 tags
			Id3v1 v1Tag = new Id3v1();
			v1Tag.Read(File);
			if (v1Tag.HasTag) 
			{
				// Get info
				if (Title == "") 
				{
					Title = v1Tag.Title;
				}
				if (Artist == "") 
				{
					Artist = v1Tag.Artist;
				}
				if (Album == "") 
				{
					Album = v1Tag.Album;
				}
				if (Year == "") 
				{
					Year = v1Tag.Year;
				}
				if (Comment == "") 
				{
					Comment = v1Tag.Comment;
				}
				if (TrackString == "") 
				{
					TrackString = v1Tag.TrackString;
				}
				if (Genre == "") 
				{
					Genre = v1Tag.Genre;
				}
			}
		}
	}
}
