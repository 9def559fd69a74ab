// FILENAME: id3v2.cs
using System;
using System.IO;
using System.Text;
using System.Collections;
namespace TagInfo
{
    /// <summary>
    /// Summary for Id3v2Frame
    /// </summary>
    public class Id3v2Frame
    {
        /// <summary>
        /// Holds the frame flags in one layout for both 2.3 and 2.4 tags. Read moves the on-disk
        /// bits into these positions, so IsFlagSet works the same for either version.
        /// </summary>
        public enum FlagType : byte
        {
            // Status message flags
            TagAlterPreservation =              1 << 7, // Discard frame if tag is altered programmatically
            FileAlterPreservation =             1 << 6, // Discard frame if file is altered programmatically
            ReadOnly =                          1 << 5, // Frame is read only
            // Format Messages flags
            GroupingIdentity =                  1 << 4, // Frame is part of a group with other frames
            Compression =                       1 << 3, // Frame data is compressed with zlib
            Encryption =                        1 << 2, // Frame data is encrypted - can't be read
            Unsynchronisation =                 1 << 1, // Frame has used the un-synchronization scheme
            DataLengthIndicator =               1 <<0   // Frame contains additonal 4byte length bytes appended to the frame data
        }

        public string Id;
        public uint Size;
        /// <summary>
        /// Holds the flags in the FlagType layout, not the raw header bytes. It stays 0 for version
        /// 2 frames and padding.
        /// </summary>
        public byte Flags;
        /// <summary>
        /// Only frames of 1 to 255 bytes are loaded here. Bigger frames are skipped and keep null.
        /// </summary>
        public byte[] Data;

        public int Version;
        /// <summary>
        /// Set when the frame id is all NUL characters. Size, flags and data are then not read.
        /// </summary>
        public bool IsPadding;

        public bool IsFlagSet(FlagType flag) { return ((Flags & (byte)flag) > 0); }

        public Id3v2Frame()
        {
            Id = "";
            Size = 0;
            Flags = 0;
            Data = null;
            Version = 0;
            IsPadding = false;
        }

        /// <summary>
        /// Reads one frame header at the reader's current position. A version 2 id is 3 characters
        /// and a version 3 or 4 id is 4. For any other version the id stays empty and nothing more
        /// is read.
        /// </summary>
        public static Id3v2Frame Read(BinaryReader br, int version)
        {
            Id3v2Frame frame = new Id3v2Frame();

            frame.Version = version;
            if (version == 2)
            {
                frame.Id = new string(br.ReadChars(3));
            }
            else if (version == 3 || version == 4)
            {
                frame.Id = new string(br.ReadChars(4));
            }

            // A NUL id marks where padding starts. The method returns before reading a size, and
            // ReadFrames stops at that point.
            if (frame.Id == "\0\0\0" || frame.Id == "\0\0\0\0")
            {
                frame.IsPadding = true;
                return frame;
            }

            if (version == 2)
            {
                // Both sizes go through DecodeSyncSafeNumber, which keeps 7 bits per byte, so a
                // 3-byte version 2 size holds at most 21 bits.
                frame.Size = Id3v2.DecodeSyncSafeNumber(br.ReadBytes(3));
            }
            else if (version == 3 || version == 4)
            {
                frame.Size = Id3v2.DecodeSyncSafeNumber(br.ReadBytes(4));
            }

            // Version 2 frames have no flag bytes, so Flags stays 0 for them.
            if (version == 3)
            {
                frame.Flags = br.ReadByte();
                byte flags2 = br.ReadByte();
                // The first byte already matches the FlagType status bits. From the second byte,
                // bit 5 moves to GroupingIdentity, and bits 7 and 6 move to Compression and
                // Encryption. For example, a second byte of 0xC0 gives 0x0C.
                frame.Flags = (byte)(frame.Flags
                               | (byte)((flags2 >> 1) & (int)FlagType.GroupingIdentity)
                               | (byte)((flags2 >> 4) & 0x0c));
            }
            else if (version == 4)
            {
                // A 2.4 status byte has its flags one bit lower than FlagType, so shifting left by
                // one lines them up. From the format byte, bit 6 moves down to GroupingIdentity,
                // and the low four bits already match Compression through DataLengthIndicator.
                frame.Flags = (byte)(br.ReadByte() << 1);
                byte flags2 = br.ReadByte();
                frame.Flags = (byte)(frame.Flags
                               | (byte)((flags2 >> 2) & (int)FlagType.GroupingIdentity)
                               | (byte)(flags2 & 0x0f));
            }

            // A size of 0 reads nothing. A size of 256 or more seeks past the body, so the reader
            // still lands on the next frame header.
            if (frame.Size > 0 && frame.Size < 256)
            {
                frame.Data = br.ReadBytes((int)frame.Size);
            }
            else if (frame.Size > 0)
            {
                br.BaseStream.Seek(frame.Size, SeekOrigin.Current);
            }

            return frame;
        }
    }

    /// <summary>
    /// Handles reading of ID3v2 tag info
    /// </summary>
    public class Id3v2
    {
        // Flags available at the id3 tag header
        public enum FlagType : byte
        {
            /// <summary>
            /// The Ext values share bit positions with the header flags and describe the extended
            /// header's flag bytes, which ReadExtendedHeader skips.
            /// </summary>
            Unsynchronisation =     1 << 7,
            ExtendedHeaderPresent = 1 << 6,
            ExperimentalIndicator = 1 << 5,
            // only in version 2.4
            FooterPresent =         1 << 4,
            // flag for the extended header only
            ExtTagIsUpdate =        1 << 7,
            ExtCrcPresent =         1 << 6,
            ExtRestrictions =       1 << 5
        }

        public string File;
        public bool HasTag;
        public string Title;
        public string Artist;
        public string Album;
        public string Year;
        public string Comment;
        public string Genre;
        // Track info might be 1, or it can be 1/12 if they are included.
        // use the property Track to retrieve just the track number as byte.
        public string TrackString;
        public string TotalTracks;
        public byte Flags;
        // total tag size including the header size but no footer
        public uint Size;
        public byte Version;
        public byte Revision;
        public uint ExtHeaderSize;
        /// <summary>
        /// Maps a frame id to its Id3v2Frame. Add throws on a repeated id and ReadFrames swallows
        /// that, so the first frame with an id wins.
        /// </summary>
        public Hashtable framesHash;

        const int HEADER_SIZE = 10;

        public byte Track
        {
            get { return (byte)Common.Utils.TryParse0(TrackString); }
        }

        /// <summary>
        /// Indexed by the encoding byte at the start of a text frame: 0 is ISO-8859-1 (code page
        /// 28591), 1 and 2 are little-endian UTF-16, and 3 is UTF-8.
        /// </summary>
        static Encoding[] EncodingList = new Encoding[] { Encoding.GetEncoding(28591), Encoding.Unicode, 
	    Encoding.Unicode, Encoding.UTF8 };

        public bool IsFlagSet(FlagType flag) { return ((Flags & (byte)flag) > 0); }

        /// <summary>
        /// Converts a byte array encoded not to exceed 128 to an integer
        /// </summary>
        public static uint DecodeSyncSafeNumber(byte[] bytes)
        {
            uint retVal = 0;
            foreach (byte b in bytes)
            {
                retVal = retVal << 7
                         | b & 127u;
            }
            return retVal;
        }

        public Id3v2()
        {
            File = "";
            HasTag = false;
            Flags = 0;
            Size = 0;
            Version = 0;
            Revision = 0;
            Title = "";
            Artist = "";
            Album = "";
            Year = "";
            Comment = "";
            Genre = "";
            TrackString = "";
            TotalTracks = "";
            ExtHeaderSize = 0;
            framesHash = new Hashtable();
        }

        /// <summary>
        /// Byte 0 of the frame picks an entry in EncodingList and the rest is decoded as text. A
        /// missing frame, missing data, or an encoding byte outside 0..3 gives "".
        /// </summary>
        private string GetTextFrameInfo(string frameName)
        {
            if (framesHash.Contains(frameName))
            {
                byte[] data = ((Id3v2Frame)framesHash[frameName]).Data;
                if (data == null || data.Length == 0)
                    return "";
                int encId = data[0];
                if (encId >= 0 && encId < 4)
                {
                    string value = EncodingList[encId].GetString(data, 1, data.Length - 1);
                    // For encoding 1, byte-order marks in either byte order and NUL terminators
                    // are trimmed from both ends before whitespace is trimmed.
                    if (encId == 1)
                        value = value.Trim('\xfffe', '\xfeff', '\0');
                    return value.Trim();
                }
            }
            return "";
        }

        /// <summary>
        /// If the file can't be opened, the method returns with only File updated. Otherwise it
        /// reads the header, the extended header if flagged, then the frames and footer. The song
        /// fields are filled from framesHash whether or not a tag was found.
        /// </summary>
        public void Read(string _file)
        {
            File = _file;
            BinaryReader br;
            try
            {
                br = new BinaryReader(
                            new FileStream(File, FileMode.Open, FileAccess.Read));
            }
            catch (Exception)
            {
                return;
            }
            ReadHeader(br);
            if (HasTag)
            {
                if (IsFlagSet(FlagType.ExtendedHeaderPresent))
                {
                    ReadExtendedHeader(br);
                }
                ReadFrames(br);
                if (IsFlagSet(FlagType.FooterPresent))
                {
                    ReadFooter(br);
                }
            }
            ParseSongInfoFrames();
            br.Close();
        }

        /// <summary>
        /// The header is "ID3", version, revision, flags and a 4-byte sync-safe size that leaves
        /// out the 10 header bytes. For example, size bytes 00 00 02 01 make Size 257 + 10 = 267.
        /// HasTag is set only when that total fits in the file.
        /// </summary>
        private void ReadHeader(BinaryReader br)
        {
            HasTag = false;
            if (br.BaseStream.Length < HEADER_SIZE)
                return;
            string id = new string(br.ReadChars(3));
            if (id != "ID3")
                return;

            Version = br.ReadByte();
            Revision = br.ReadByte();
            Flags = br.ReadByte();
            Size = Id3v2.DecodeSyncSafeNumber(br.ReadBytes(4)) + HEADER_SIZE;

            if (Size > br.BaseStream.Length)
                return;

            HasTag = true;
        }


        /// <summary>
        /// Reads frames until padding appears or the position passes Size. Size is compared with
        /// absolute stream positions, which holds because the header is read from offset 0.
        /// </summary>
        private void ReadFrames(BinaryReader br)
        {
            do
            {
                Id3v2Frame frame = Id3v2Frame.Read(br, Version);
                if (frame.IsPadding)
                {
                    // Jumps to the end of the tag so the padding bytes are not read as frames.
                    br.BaseStream.Position = Size;
                    return;
                }
                try { framesHash.Add(frame.Id, frame); }
                catch (Exception) { }
            }
            while (br.BaseStream.Position <= Size);
        }

        private void ReadFooter(BinaryReader br)
        {
        }

        private void ReadExtendedHeader(BinaryReader br)
        {
            // extended header length
            ExtHeaderSize = Id3v2.DecodeSyncSafeNumber(br.ReadBytes(4));
            // flags... we can ignore
            br.ReadBytes(2);
            // Skips the extended header body, but never past the end of the stream.
            long remaining = br.BaseStream.Length - br.BaseStream.Position;
            if (remaining > 0)
                br.BaseStream.Seek(Math.Min(ExtHeaderSize, remaining), SeekOrigin.Current);
        }

        private void ParseSongInfoFrames()
        {
            // Version 2 tags use three-letter frame ids and later versions use four-letter ones.
            if (Version == 2)
            {
                Title = GetTextFrameInfo("TT2");
                Artist = GetTextFrameInfo("TP1");
                Album = GetTextFrameInfo("TAL");
                Year = GetTextFrameInfo("TYE");
                TrackString = GetTextFrameInfo("TRK");
                Genre = GetTextFrameInfo("TCO");
                Comment = GetTextFrameInfo("COM");
            }
            else
            {
                Title = GetTextFrameInfo("TIT2");
                Artist = GetTextFrameInfo("TPE1");
                Album = GetTextFrameInfo("TALB");
                Year = GetTextFrameInfo("TYER");
                TrackString = GetTextFrameInfo("TRCK");
                Genre = GetTextFrameInfo("TCON");
                Comment = GetTextFrameInfo("COMM");
            }

            // numeric genre codes are mapped to their names
            string s = Genre.Trim('(', ')');
            int index = Common.Utils.TryParse(s);
            if (index >= 0 && index < 256)
            {
                s = Id3v1.GenreFromCode((byte)index);
                if (s != "")
                    Genre = s;
            }

            // try to extract track info
            string[] track_data = TrackString.Split('/');
            if (track_data.Length > 1)
            {
                TrackString = track_data[0];
                TotalTracks = track_data[1];
            }
        }
    }
}
