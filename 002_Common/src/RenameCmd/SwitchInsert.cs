using System;

namespace RenameCmd
{
	public class SwitchInsert : Switch
	{
		// Available switch params
		private static Param ParamInsert = new Param(new string[] { "-insert", "-i" });
		// Param for position
		private static Param ParamStart   = new Param(new string[] { "start" ,   "s" });
		private static Param ParamEnd     = new Param(new string[] { "end",      "e" });
		private static Param ParamColumn  = new Param(new string[] { "column" ,  "c"});
		private static Param ParamAfter   = new Param(new string[] { "after",    "a" });
		private static Param ParamBefore  = new Param(new string[] { "before",   "b" });
		// Param for case-sensitive search, when position is After or Before
		private static Param ParamSensitive = new Param(new string[] { "sensitive", "cs" });

		// Text to insert and text to search for
		public string String1;
		public string String2;
		// Column to insert at
		public int Column;
		// Insert position
		public Torvomex.RenameType Position = Torvomex.RenameType.Start;
		// Case sensitive search?
		public bool CaseSensitive = false;

		// Constructors
		public SwitchInsert() : base(ParamInsert)
		{
		} // SwitchInsert()

		//////////
		// Methods
		//////////

		// Create and return a new switch from an argument list
		public override Switch Parse(Args args)
		{
			SwitchInsert sw = new SwitchInsert();

			// Load text to insert
			string str_value = args.Next();
			if (str_value == null)
				return null;
			sw.String1 = str_value;
			args.Advance();
			
			// Load insert position
			if (ParamStart.MatchAndAdvance(args))
			{
				sw.Position = Torvomex.RenameType.Start;
			}
			else if (ParamEnd.MatchAndAdvance(args))
			{
				sw.Position = Torvomex.RenameType.End;
			}
			else if (ParamColumn.MatchAndAdvance(args))
			{
				sw.Position = Torvomex.RenameType.Column;
			}
			else if (ParamBefore.MatchAndAdvance(args))
			{
				sw.Position = Torvomex.RenameType.BeforeText;
			}
			else if (ParamAfter.MatchAndAdvance(args))
			{
				sw.Position = Torvomex.RenameType.AfterText;
			}
			else
			{	// invalid or missing arg
				return null;
			}

			// Load position specific args
			if (sw.Position == Torvomex.RenameType.Column)
			{
				// Load column
				str_value = args.Next();
				if (str_value == null)
					return null;
				int int_value = Switch.TryParse(str_value, 1, Int32.MaxValue);
				if (int_value == -1)
					return null;
				sw.Column = int_value;
				args.Advance();
			}
			if (sw.Position == Torvomex.RenameType.BeforeText ||
				sw.Position == Torvomex.RenameType.AfterText)
			{
				// Load insert search text
				str_value = args.Next();
				if (str_value == null)
					return null;
				sw.String2 = str_value;
				args.Advance();
				// Load case sensitive switch
				if (ParamSensitive.MatchAndAdvance(args))
				{
					sw.CaseSensitive = true;
				}
			}

			return sw;
		} // Parse()

		// Format an insert action for preview
		public override void Preview(Torvomex.FileRenamer renamer, 
							int index, bool isExtIncluded)
		{
			renamer.InsertText(isExtIncluded, String1, Position, Column, String2, CaseSensitive);
		} // Preview()

    } // SwitchInsert

    public class SwitchDelete : Switch
	{
		// Available switch params
		private static Param ParamDelete = new Param(new string[] { "-delete", "-d" });
		// Param for position
		private static Param ParamStart   = new Param(new string[] { "start" ,   "s" });
		private static Param ParamEnd     = new Param(new string[] { "end",      "e" });
		private static Param ParamColumn  = new Param(new string[] { "column" ,  "c"});
		private static Param ParamAfter   = new Param(new string[] { "after",    "a" });
		private static Param ParamBefore  = new Param(new string[] { "before",   "b" });
		// Param for case-sensitive search, when position is After or Before
		private static Param ParamSensitive = new Param(new string[] { "sensitive", "cs" });

		// Number of letters to delete
		public int LetterCount;
		// Text to search for
		public string String2;
		// Column to delete from
		public int Column;
		// Delete position
		public Torvomex.RenameType Position = Torvomex.RenameType.Start;
		// Case sensitive search?
		public bool CaseSensitive = false;

		// Constructors
		public SwitchDelete() : base(ParamDelete)
		{
		} // SwitchDelete()

		//////////
		// Methods
		//////////

		// Create and return a new switch from an argument list
		public override Switch Parse(Args args)
		{
			SwitchDelete sw = new SwitchDelete();

			// Load number of letters to delete
			string str_value = args.Next();
			if (str_value == null)
				return null;
			int int_value = Switch.TryParse(str_value, 1, Int32.MaxValue);
			if (int_value == -1)
				return null;
			sw.LetterCount = int_value;
			args.Advance();
			
			// Load delete start position
			if (ParamStart.MatchAndAdvance(args))
			{
				sw.Position = Torvomex.RenameType.Start;
			}
			else if (ParamEnd.MatchAndAdvance(args))
			{
				sw.Position = Torvomex.RenameType.End;
			}
			else if (ParamColumn.MatchAndAdvance(args))
			{
				sw.Position = Torvomex.RenameType.Column;
			}
			else if (ParamBefore.MatchAndAdvance(args))
			{
				sw.Position = Torvomex.RenameType.BeforeText;
			}
			else if (ParamAfter.MatchAndAdvance(args))
			{
				sw.Position = Torvomex.RenameType.AfterText;
			}
			else
			{	// invalid or missing arg
				return null;
			}

			// Load position specific args
			if (sw.Position == Torvomex.RenameType.Column)
			{
				// Load column
				str_value = args.Next();
				if (str_value == null)
					return null;
				int_value = Switch.TryParse(str_value, 1, Int32.MaxValue);
				if (int_value == -1)
					return null;
				sw.Column = int_value;
				args.Advance();
			}
			if (sw.Position == Torvomex.RenameType.BeforeText ||
				sw.Position == Torvomex.RenameType.AfterText)
			{
				// Load delete start/end search text
				str_value = args.Next();
				if (str_value == null)
					return null;
				sw.String2 = str_value;
				args.Advance();
				// Load case sensitive switch
				if (ParamSensitive.MatchAndAdvance(args))
				{
					sw.CaseSensitive = true;
				}
			}

			return sw;
		} // Parse()

		// Format a delete action for preview
		public override void Preview(Torvomex.FileRenamer renamer, 
							int index, bool isExtIncluded)
		{
			renamer.DeleteCountedLetters(isExtIncluded, 
							LetterCount, Position, Column, String2, CaseSensitive);
		} // Preview()

   } // SwitchDelete

   public class SwitchDeleteBetween : Switch
   {
      // Available switch params
      private static Param ParamDeleteBetween = 
				new Param(new string[] { "-delete between", "-db" });
      // Params for position
		private static Param ParamParen  = 
						new Param(new string[] { "parenthesis",  "paren", "p" });
		private static Param ParamCurly  = 
						new Param(new string[] { "curly" ,  "c"});
		private static Param ParamSquare = 
						new Param(new string[] { "square",  "s" });

      // The range to delete
      public bool BetweenParen  = false;
      public bool BetweenCurly  = false;
		public bool BetweenSquare = false;

      public SwitchDeleteBetween() : base(ParamDeleteBetween)
      {
      } // SwitchDeleteBetween()

		// Parse
		public override Switch Parse(Args args)
		{
			SwitchDeleteBetween sw = new SwitchDeleteBetween();

			// Load delete between
			while (true)
			{
            // Load position(s)
            if (ParamParen.MatchAndAdvance(args))
            {
					sw.BetweenParen = true;
            }
				else if (ParamCurly.MatchAndAdvance(args))
				{
					sw.BetweenCurly = true;
				}
				else if (ParamSquare.MatchAndAdvance(args))
				{
					sw.BetweenSquare = true;
				}
				else
				{
					// No arguments found
               break;
            }
			}
         // All data loaded
         return sw;
		} // Parse()

      // Format a delete action for preview
      public override void Preview(Torvomex.FileRenamer renamer, 
            int index, bool isExtIncluded)
      {
         renamer.DeleteTextBetween(isExtIncluded, BetweenParen, BetweenSquare, BetweenCurly);
      } // Preview()

   } // SwitchDeleteBetween

	public class SwitchReplace : Switch
	{
		// Available switch params
		private static Param ParamReplace = 
						new Param(new string[] { "-replace", "-r" });
		// Params for occurence
		private static Param ParamAll      = new Param(new string[] { "all" ,    "a" });
		private static Param Param1st      = new Param(new string[] { "1st" ,    "1" });
		private static Param Param2nd      = new Param(new string[] { "2nd" ,    "2" });
		private static Param Param3rd      = new Param(new string[] { "3rd"  ,   "3" });
		private static Param ParamLast     = new Param(new string[] { "last",    "t"  });
		// Param for case sensitive search
		private static Param ParamSensitive= 
						new Param(new string[] { "sensitive", "cs" });

		// Text to replace and replacement text
		public string String1;
		public string String2;
		// Occurence to replace
		public Torvomex.RenameType Position = Torvomex.RenameType.All;
		// Case sensitive search?
		public bool CaseSensitive = false;

		// Constructors
		public SwitchReplace() : base(ParamReplace)
		{
		} // SwitchReplace()

		//////////
		// Methods
		//////////

		// Create and return a new switch from an argument list
		public override Switch Parse(Args args)
		{
			SwitchReplace sw = new SwitchReplace();

			// Load position of replace
			if (ParamAll.MatchAndAdvance(args))
			{
				sw.Position = Torvomex.RenameType.All;
			}
			else if (Param1st.MatchAndAdvance(args))
			{
				sw.Position = Torvomex.RenameType.First;
			}
			else if (Param2nd.MatchAndAdvance(args))
			{
				sw.Position = Torvomex.RenameType.Second;
			}
			else if (Param3rd.MatchAndAdvance(args))
			{
				sw.Position = Torvomex.RenameType.Third;
			}
			else if (ParamLast.MatchAndAdvance(args))
			{
				sw.Position = Torvomex.RenameType.Last;
			}
			else
			{	// invalid or missing arg
				return null;
			}

			// Load from string argument
			string str_value = args.Next();
			if (str_value == null)
				return null;
			sw.String1 = str_value;
			args.Advance();

			// Load to string argument
			str_value = args.Next();
			if (str_value == null)
				return null;
			sw.String2 = str_value;
			args.Advance();
			
			// Load case sensitive switch
			if (ParamSensitive.MatchAndAdvance(args))
			{
				sw.CaseSensitive = true;
			}

			return sw;
		} // Parse()

		// Format a replace action for preview
		public override void Preview(Torvomex.FileRenamer renamer, 
							int index, bool isExtIncluded)
		{
			renamer.ReplaceText(isExtIncluded, Position, String1, String2, CaseSensitive);		
		} // Preview()

	} // SwitchReplace

	public class SwitchNumberExtend : Switch
	{
		// Available switch params
		private static Param ParamNumExt = 
						new Param(new string[] { "-number extend", "-ne" });
		// Params for number position
		private static Param ParamAll      = new Param(new string[] { "all" ,    "a" });
		private static Param Param1st      = new Param(new string[] { "1st" ,    "1" });
		private static Param Param2nd      = new Param(new string[] { "2nd" ,    "2" });
		private static Param Param3rd      = new Param(new string[] { "3rd"  ,   "3" });
		private static Param ParamLast     = new Param(new string[] { "last",    "t"  });

		// Number of digits to extend (1 to 10)
		public Torvomex.RenameType Position;
		public int Digits;

		// Constructors
		public SwitchNumberExtend() : base(ParamNumExt)
		{
		} // SwitchNumberExtend

		//////////
		// Methods
		//////////

		// Create and return a new switch from an argument list
		public override Switch Parse(Args args)
		{
			SwitchNumberExtend sw = new SwitchNumberExtend();

			// Load position of number (one or all digits)
			if (ParamAll.MatchAndAdvance(args))
			{
				sw.Position = Torvomex.RenameType.All;
			}
			else if (Param1st.MatchAndAdvance(args))
			{
				sw.Position = Torvomex.RenameType.First;
			}
			else if (Param2nd.MatchAndAdvance(args))
			{
				sw.Position = Torvomex.RenameType.Second;
			}
			else if (Param3rd.MatchAndAdvance(args))
			{
				sw.Position = Torvomex.RenameType.Third;
			}
			else if (ParamLast.MatchAndAdvance(args))
			{
				sw.Position = Torvomex.RenameType.Last;
			}
			else
			{	// invalid or missing arg
				return null;
			}

			// Load number of digits
			string str_value = args.Next();
			if (str_value == null)
				return null;
			sw.Digits = Switch.TryParse(str_value, 1, 10);
			if (sw.Digits == -1)
				return null;
			args.Advance();

			return sw;
		} // Parse()

		// Format a number extend action for preview
		public override void Preview(Torvomex.FileRenamer renamer, 
							int index, bool isExtIncluded)
		{
			renamer.AutoNumberExtend(isExtIncluded, Position, Digits);
		} // Preview()

	} // SwitchNumberExtend

	public class SwitchNumberAdd : Switch
	{
		// Available switch params
		private static Param ParamNumAdd = 
						new Param(new string[] { "-number add", "-na" });
		// Params for position
		private static Param ParamStart    = new Param(new string[] { "start" ,  "s"});
		private static Param ParamEnd      = new Param(new string[] { "end" ,    "e"});
		private static Param ParamNone     = new Param(new string[] { "none" ,   "n"});

		// Positions numbers are to be inserted
		public Torvomex.RenameType Position = Torvomex.RenameType.Start;
      // Strings to add before and after numbers
      public string String1;
      public string String2;
		// Number of digits to auto number
		public int Digits;
		// Starting value and increment (used with Number action)
		public int Start     = 1;
		public int Increment = 1;

		// Constructors
		public SwitchNumberAdd() : base(ParamNumAdd)
		{
		} // SwitchNumberAdd

		//////////
		// Methods
		//////////

		// Create and return a new switch from an argument list
		public override Switch Parse(Args args)
		{
			SwitchNumberAdd sw = new SwitchNumberAdd();

			// Load position of number
			if (ParamStart.MatchAndAdvance(args))
			{
				sw.Position = Torvomex.RenameType.Start;
			}
			else if (ParamEnd.MatchAndAdvance(args))
			{
				sw.Position = Torvomex.RenameType.End;
			}
			else if (ParamNone.MatchAndAdvance(args))
			{
				sw.Position = Torvomex.RenameType.NoOldName;
			}
			else
			{
				sw.Position = Torvomex.RenameType.Start;
			}

			// Load string 1
			string str_value = args.Next();
			if (str_value == null)
				return null;
			sw.String1 = str_value;
			args.Advance();

			// Load number of digits
			str_value = args.Next();
			if (str_value == null)
				return null;
			int int_value = Switch.TryParse(str_value, 1, 10);
			if (int_value == -1)
				return null;
			sw.Digits = int_value;
			args.Advance();

			// Load string 2
			str_value = args.Next();
			if (str_value == null)
				return null;
			sw.String2 = str_value;
			args.Advance();

			// Load starting value, if provided
			str_value = args.Next();
			if (str_value != null && ! Switch.IsSwitch(str_value))
			{
				int_value = Switch.TryParse(str_value, 1, Int32.MaxValue);
				if (int_value == -1)
					return null;
				sw.Start = int_value;
				args.Advance();
			}

			// Load increment value, if provided
			str_value = args.Next();
			if (str_value != null && ! Switch.IsSwitch(str_value))
			{
				int_value = Switch.TryParse(str_value, 1, Int32.MaxValue);
				if (int_value == -1)
					return null;
				sw.Increment = int_value;
				args.Advance();
			}

			return sw;
		} // Parse()

		// Format a number add action for preview
		public override void Preview(Torvomex.FileRenamer renamer, 
							int index, bool isExtIncluded)
		{
			renamer.AutoNumberAdd(isExtIncluded, Position, Digits, String1, String2,
						Start, Increment, index);
		} // Preview()

	} // SwitchNumberAdd

   public class SwitchMp3Common : Switch
   {
      // Format an mp3 filename with common tags
      // Available switch params
      private static Param ParamMp3Common = 
                  new Param(new string[] { "-mp3 common", "-mc" });
      // Params for filename format
      private static Param ParamTrTi        = new Param(new string[] {   "TrTi"});
      private static Param ParamArTi        = new Param(new string[] {   "ArTi"});
      private static Param ParamArAlTi      = new Param(new string[] {   "ArAlTi"});
      private static Param ParamTrAlTiYe    = new Param(new string[] {   "TrAlTiYe"});
      private static Param ParamTrArAlTi    = new Param(new string[] {   "TrArAlTi"});
      private static Param ParamTrArTi      = new Param(new string[] {   "TrArTi"});
      private static Param ParamTrTiYe      = new Param(new string[] {   "TrTiYe"});
      // Param for not skipping files with empty tag fields
      private static Param ParamNoSkip= 
                  new Param(new string[] { "noskip", "ns" });

      // Type to format
      public Torvomex.RenameType CommonType;
      // Skip the filename if any common tag field is empty?
      public bool SkipIfEmpty = true;

      // Constructors
      public SwitchMp3Common() : base(ParamMp3Common)
      {
      } // SwitchMp3Common()

      //////////
      // Methods
      //////////

      // Create and return a new switch from an argument list
      public override Switch Parse(Args args)
      {
         SwitchMp3Common sw = new SwitchMp3Common();

			// Load filename format
			if (ParamTrTi.MatchAndAdvance(args))
			{
            sw.CommonType = Torvomex.RenameType.TrTi;
			}
			else if (ParamArTi.MatchAndAdvance(args))
			{
            sw.CommonType = Torvomex.RenameType.ArTi;
			}
			else if (ParamArAlTi.MatchAndAdvance(args))
			{
            sw.CommonType = Torvomex.RenameType.ArAlTi;
			}
			else if (ParamTrAlTiYe.MatchAndAdvance(args))
			{
            sw.CommonType = Torvomex.RenameType.TrAlTiYe;
			}
			else if (ParamTrArAlTi.MatchAndAdvance(args))
			{
            sw.CommonType = Torvomex.RenameType.TrArAlTi;
			}
			else if (ParamTrArTi.MatchAndAdvance(args))
			{
            sw.CommonType = Torvomex.RenameType.TrArTi;
			}
			else if (ParamTrTiYe.MatchAndAdvance(args))
			{
            sw.CommonType = Torvomex.RenameType.TrTiYe;
			}
			else
			{
				return null;
			}

      	// Load no-skip switch
			if (ParamNoSkip.MatchAndAdvance(args))
			{
				sw.SkipIfEmpty = false;
			}

			return sw;
      } // Parse()

      // Format an mp3 common action for preview
      public override void Preview(Torvomex.FileRenamer renamer, 
                              int index, bool isExtIncluded)
      {
         renamer.Mp3Common(CommonType, SkipIfEmpty);
      } // Preview()

   } // SwitchMp3Common

   public class SwitchMp3Free : Switch
   {
      // Format an mp3 filename with freely ordered tags
      // Available switch params
      private static Param ParamMp3Free = 
                  new Param(new string[] { "-mp3 free", "-mf" });
      // Params for filename format
      private static Param ParamTitle  = new Param(new string[] {   "title", "ti"});
      private static Param ParamArtist = new Param(new string[] {   "artist", "ar"});
      private static Param ParamAlbum  = new Param(new string[] {   "album", "al"});
      private static Param ParamTrack  = new Param(new string[] {   "track", "tr"});
      private static Param ParamYear   = new Param(new string[] {   "year", "ye"});
      private static Param ParamGenre  = new Param(new string[] {   "genre", "ge"});
      private static Param ParamComment= new Param(new string[] {   "comment", "co"});
      private static Param ParamOldName= new Param(new string[] {   "oldname", "on"});
      // Param for not skipping files with empty tag fields
      private static Param ParamNoSkip= 
                  new Param(new string[] { "noskip", "ns" });

      // Tag part orders
      public Torvomex.RenameType TagType1 = Torvomex.RenameType.None;
      public Torvomex.RenameType TagType2 = Torvomex.RenameType.None;
      public Torvomex.RenameType TagType3 = Torvomex.RenameType.None;
      // Seperators before and between tags
      public string Seperator0 = "";
      public string Seperator1 = "";
      public string Seperator2 = "";
      public string Seperator3 = "";
      // Skip the filename if any used tag field is empty?
      public bool SkipIfEmpty = true;

      // Constructors
      public SwitchMp3Free() : base(ParamMp3Free)
      {
      } // SwitchMp3Free()

      //////////
      // Methods
      //////////

      // Create and return a new switch from an argument list
      public override Switch Parse(Args args)
      {
         SwitchMp3Free sw = new SwitchMp3Free();

         // Load string 0
			string str_value = args.Next();
			if (str_value == null)
				return null;
			sw.Seperator0 = str_value;
			args.Advance();

         // Load tag type that must be there
			if (ParamTitle.MatchAndAdvance(args))
			{
            sw.TagType1 = Torvomex.RenameType.Title;
			}
			else if (ParamArtist.MatchAndAdvance(args))
			{
            sw.TagType1 = Torvomex.RenameType.Artist;
			}
			else if (ParamAlbum.MatchAndAdvance(args))
			{
            sw.TagType1 = Torvomex.RenameType.Album;
			}
			else if (ParamTrack.MatchAndAdvance(args))
			{
            sw.TagType1 = Torvomex.RenameType.Track;
			}
			else if (ParamYear.MatchAndAdvance(args))
			{
            sw.TagType1 = Torvomex.RenameType.Year;
			}
			else if (ParamGenre.MatchAndAdvance(args))
			{
            sw.TagType1 = Torvomex.RenameType.Genre;
			}
			else if (ParamComment.MatchAndAdvance(args))
			{
            sw.TagType1 = Torvomex.RenameType.Comment;
			}
			else if (ParamOldName.MatchAndAdvance(args))
			{
            sw.TagType1 = Torvomex.RenameType.OldName;
			}
			else
			{
				return null;
			}

         // Load string 1
			str_value = args.Next();
			if (str_value == null)
				return null;
			sw.Seperator1 = str_value;
			args.Advance();

         // Load tag type that must follow string 1
			if (ParamTitle.MatchAndAdvance(args))
			{
            sw.TagType2 = Torvomex.RenameType.Title;
			}
			else if (ParamArtist.MatchAndAdvance(args))
			{
            sw.TagType2 = Torvomex.RenameType.Artist;
			}
			else if (ParamAlbum.MatchAndAdvance(args))
			{
            sw.TagType2 = Torvomex.RenameType.Album;
			}
			else if (ParamTrack.MatchAndAdvance(args))
			{
            sw.TagType2 = Torvomex.RenameType.Track;
			}
			else if (ParamYear.MatchAndAdvance(args))
			{
            sw.TagType2 = Torvomex.RenameType.Year;
			}
			else if (ParamGenre.MatchAndAdvance(args))
			{
            sw.TagType2 = Torvomex.RenameType.Genre;
			}
			else if (ParamComment.MatchAndAdvance(args))
			{
            sw.TagType2 = Torvomex.RenameType.Comment;
			}
			else if (ParamOldName.MatchAndAdvance(args))
			{
            sw.TagType2 = Torvomex.RenameType.OldName;
			}

         // Load string 2 and tag type 3 if Tag type 2 was found
			if (sw.TagType2 != Torvomex.RenameType.None)
			{
            // Load string 2
			   str_value = args.Next();
			   if (str_value == null)
				   return null;
			   sw.Seperator2 = str_value;
			   args.Advance();

            // Load tag type that must follow string 2
			   if (ParamTitle.MatchAndAdvance(args))
			   {
                  sw.TagType3 = Torvomex.RenameType.Title;
			   }
			   else if (ParamArtist.MatchAndAdvance(args))
			   {
                  sw.TagType3 = Torvomex.RenameType.Artist;
			   }
			   else if (ParamAlbum.MatchAndAdvance(args))
			   {
                  sw.TagType3 = Torvomex.RenameType.Album;
			   }
			   else if (ParamTrack.MatchAndAdvance(args))
			   {
                  sw.TagType3 = Torvomex.RenameType.Track;
			   }
			   else if (ParamYear.MatchAndAdvance(args))
			   {
                  sw.TagType3 = Torvomex.RenameType.Year;
			   }
			   else if (ParamGenre.MatchAndAdvance(args))
			   {
                  sw.TagType3 = Torvomex.RenameType.Genre;
			   }
			   else if (ParamComment.MatchAndAdvance(args))
			   {
                  sw.TagType3 = Torvomex.RenameType.Comment;
			   }
			   else if (ParamOldName.MatchAndAdvance(args))
			   {
                  sw.TagType3 = Torvomex.RenameType.OldName;
			   }

            // Load string 3 if tag type 3 was there
            if (sw.TagType3 != Torvomex.RenameType.None)
            {
               // Load string 3
			      str_value = args.Next();
                  if (str_value == null)
				      return null;
			      sw.Seperator3 = str_value;
			      args.Advance();
            }
         }

			// Load option
			if (ParamNoSkip.MatchAndAdvance(args))
			{
				sw.SkipIfEmpty = false;
			}

			return sw;
      } // Parse()

      // Format an mp3 free style action for preview
      public override void Preview(Torvomex.FileRenamer renamer, 
                              int index, bool isExtIncluded)
      {
        renamer.Mp3FreeStyle(Seperator0, 
                             TagType1, Seperator1, 
                             TagType2, Seperator2,
                             TagType3, Seperator3,
                             SkipIfEmpty);
      } // Preview()

   } // SwitchMp3Free

} // RenameCmd
