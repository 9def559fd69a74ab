// FILENAME: id3v1.cs
using System;
using System.IO;
using System.Text;

namespace TagInfo
{
    /// <summary>
    /// Handles reading of the ID3v1 and ID3v1.1 tag: the last 128 bytes of a file, "TAG",
    /// title, artist and album of 30 bytes, year of 4, comment of 30 (28 and a track byte in
    /// v1.1) and a genre byte.
    /// </summary>
    public class Id3v1
    {
        /// <summary>
        /// The tag occupies exactly the last 128 bytes, so a shorter file cannot have one.
        /// </summary>
        const int TAG_SIZE = 128;

        /// <summary>
        /// The path last given to Read, set even when no tag is found.
        /// </summary>
        public string File;
        /// <summary>
        /// True only after a Read that found the "TAG" marker. A failed Read returns early and
        /// leaves the text fields as they were.
        /// </summary>
        public bool HasTag;
        public string Title;
        public string Artist;
        public string Album;
        public string Year;
        public string Comment;
        /// <summary>
        /// Set only on the ID3v1.1 branch of Read, as the decimal text of the track byte: byte 3
        /// gives "3", without padding.
        /// </summary>
        public string TrackString;
        public string Genre;

        /// <summary>
        /// The index is the genre code, so the order of the names must not change. Code 17 gives
        /// "Rock".
        /// </summary>
        static string[] GenreList = new string[] {
            "Blues", "Classic Rock", "Country", "Dance", "Disco", "Funk", "Grunge", "Hip-Hop",
            "Jazz", "Metal", "New Age", "Oldies", "Other", "Pop", "R&B", "Rap",
            "Reggae", "Rock", "Techno", "Industrial", "Alternative", "Ska", "Death Metal", "Pranks",
            "Soundtrack", "Euro-Techno", "Ambient", "Trip-Hop", "Vocal", "Jazz+Funk", "Fusion", "Trance",
            "Classical", "Instrumental", "Acid", "House", "Game", "Sound Clip", "Gospel", "Noise",
            "AlternRock", "Bass", "Soul", "Punk", "Space", "Meditative", "Instrumental Pop", "Instrumental Rock",
            "Ethnic", "Gothic", "Darkwave", "Techno-Industrial", "Electronic", "Pop-Folk", "Eurodance", "Dream",
            "Southern Rock", "Comedy", "Cult", "Gangsta", "Top 40", "Christian Rap", "Pop/Funk", "Jungle",
            "Native American", "Cabaret", "New Wave", "Psychadelic", "Rave", "Showtunes", "Trailer", "Lo-Fi",
            "Tribal", "Acid Punk", "Acid Jazz", "Polka", "Retro", "Musical", "Rock & Roll", "Hard Rock",
            // Winamp extensions
            "Folk", "Folk-Rock", "National Folk", "Swing", "Fast Fusion", "Bebob", "Latin", "Revival",
            "Celtic", "Bluegrass", "Avantgarde", "Gothic Rock", "Progressive Rock", "Psychedelic Rock", "Symphonic Rock", "Slow Rock",
            "Big Band", "Chorus", "Easy Listening", "Acoustic", "Humour", "Speech", "Chanson", "Opera",
            "Chamber Music", "Sonata", "Symphony", "Booty Bass", "Primus", "Porn Groove", "Satire", "Slow Jam",
            "Club", "Tango", "Samba", "Folklore", "Ballad", "Power Ballad", "Rhythmic Soul", "Freestyle",
            "Duet", "Punk Rock", "Drum Solo", "A capella", "Euro-House", "Dance Hall"
        };

        /// <summary>
        /// A single-byte encoding: each byte becomes one character, so any bytes decode and
        /// character offsets equal byte offsets.
        /// </summary>
        static Encoding Latin1 = Encoding.GetEncoding(28591);

        /// <summary>
        /// Every string starts as "" so that callers never meet null, even when no tag is read.
        /// </summary>
        public Id3v1()
        {
            File = "";
            HasTag = false;
            Title = "";
            Artist = "";
            Album = "";
            Year = "";
            Comment = "";
            TrackString = "";
            Genre = "";
        }

        // The genre name of an ID3v1 genre code, or "" for a code without one.
        public static string GenreFromCode(byte code)
        {
            // A byte code at or past the end of the list, such as 255, gives "".
            if (code < GenreList.Length)
                return GenreList[code];
            return "";
        }

        /// <summary>
        /// Fields are padded out with zeros or spaces: "Title\0\0..." is cut at the first zero and
        /// trimmed to "Title".
        /// </summary>
        private static string GetText(byte[] data, int start, int count)
        {
            string value = Latin1.GetString(data, start, count);
            int end = value.IndexOf('\0');
            if (end >= 0)
                value = value.Substring(0, end);
            return value.Trim();
        }

        /// <summary>
        /// A missing file, an I/O error, a file under 128 bytes, a short read or a missing marker
        /// each leave HasTag false.
        /// </summary>
        public void Read(string _file)
        {
            File = _file;
            HasTag = false;
            byte[] data;
            try
            {
                using (FileStream fs = new FileStream(File, FileMode.Open, FileAccess.Read))
                {
                    if (fs.Length < TAG_SIZE)
                        return;
                    // The negative offset counts back from the end of the file to the start of the
                    // tag.
                    fs.Seek(-TAG_SIZE, SeekOrigin.End);
                    data = new byte[TAG_SIZE];
                    if (fs.Read(data, 0, TAG_SIZE) != TAG_SIZE)
                        return;
                }
            }
            catch (Exception)
            {
                return;
            }
            if (data[0] != 'T' || data[1] != 'A' || data[2] != 'G')
                return;

            HasTag = true;
            // The offsets follow from the field sizes after the 3-byte marker: 3+30=33, 33+30=63,
            // 63+30=93, 93+4=97, 97+30=127, and 127 is the genre byte.
            Title = GetText(data, 3, 30);
            Artist = GetText(data, 33, 30);
            Album = GetText(data, 63, 30);
            Year = GetText(data, 93, 4);
            // ID3v1.1 keeps the track in the last comment byte, after a zero byte
            if (data[125] == 0 && data[126] != 0)
            {
                // In v1.1 the comment shrinks to 28 bytes. A track of 0 cannot be told apart from
                // a v1 comment, so it takes the else branch.
                Comment = GetText(data, 97, 28);
                TrackString = data[126].ToString();
            }
            else
            {
                // A v1 comment uses all 30 bytes.
                Comment = GetText(data, 97, 30);
            }
            Genre = GenreFromCode(data[127]);
        }
    }
}
