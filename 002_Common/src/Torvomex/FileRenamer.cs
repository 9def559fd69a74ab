/*
 * Tracks one file's pending rename: OldName is the file on disk, and NewName is a working copy
 * that edit methods reshape and then recheck. Most edits take the current new name, with or
 * without its extension, transform it as a string, write it back through FileName.SetName and call
 * RecomputeStatus, which sets StatusLevel and StatusMessage. DoRename moves the file only under
 * PreviewOk or Warning. On success it makes OldName a copy of the new name. Tag-based edits read
 * ID3 data once from the old path and reuse it.
 */
using System;
using System.IO;
using System.Text;
using System.Collections;
using System.Drawing;
using TagInfo;

namespace Torvomex
{
	public class FileRenamer  
	{
		
		public FileName OldName;
		public FileName NewName;
		public string StatusMessage;
		public StatusLevelType StatusLevel;

		/// <summary>
		/// Lists lower-case connecting words and upper-case Roman numerals. CaseSpecialWords
		/// rewrites any case-insensitive match to the exact spelling given here.
		/// </summary>
		private static string[] EnglishWords = {
		"a", "an", "the", "as", "if", "and", "or", "not", 
		"but", "as", "at", "by", "for", "of", "in", "on", "to", "from",
		"into", "onto", "with",
		"I", "II", "III", "IV", "V", "VI", "VII", "VIII", "IX", "X", 
		"XI", "XII", "XIII", "XIV", "XV", "XVI", "XVII", "XVIII", "XIX", "XX",
		"XXI"
								  };

		public TagInfo.Id3Combined id3Tag = null;

		public FileRenamer(string path, string name) 
		{
			OldName = new FileName(path, name);
			// NewName starts as a separate copy, so edits never alter OldName until a rename
			// succeeds.
			NewName = new FileName(OldName);
			SetStatus(StatusLevelType.None, "No Change");
		}

		public void Reset() 
		{
			NewName = new FileName(OldName);
			SetStatus(StatusLevelType.None, "No Change");
		}

		public Color StatusColor 
		{
			get 
			{
				switch (StatusLevel) 
				{
					case StatusLevelType.PreviewOk:
						return Color.Green;
					case StatusLevelType.Warning:
						return Color.Orange;
					case StatusLevelType.Error:
						return Color.Red;
					default:
						return Color.Black;
				}
			}
		}

		private void SetStatus(StatusLevelType level, string message) 
		{
			StatusLevel = level;
			StatusMessage = message;
		}

		private void RecomputeStatus() 
		{
			// Checks run in this order and the first match wins: empty name; full path, folder
			// included, of 260 characters or more; extension differing other than by case (Warning
			// only); characters from Path.InvalidPathChars or any of \ / : ? *; then an unchanged
			// name. Anything else is PreviewOk.
			if (NewName.Name.Length == 0) 
			{
				SetStatus(StatusLevelType.Error, "Empty Name");
			}
			else if (NewName.FullName.Length >= 260) 
			{
				SetStatus(StatusLevelType.Error, "Name Too Long");
			}
			else if (NewName.Ext.ToLower() != OldName.Ext.ToLower()) 
			{
				SetStatus(StatusLevelType.Warning, "Extension Changed");
			}
			else if (NewName.Name.IndexOfAny(Path.InvalidPathChars) != -1 || NewName.Name.IndexOfAny(new char[]{'\\', '/', ':', '?', '*'}) != -1) 
			{
				SetStatus(StatusLevelType.Error, "Invalid Characters");
			}
			else if (OldName.Name == NewName.Name) 
			{
				SetStatus(StatusLevelType.None, "No Change");
			}
			else 
			{
				SetStatus(StatusLevelType.PreviewOk, "Preview Ok");
			}
		}

		public bool DoRename() 
		{
			// Only PreviewOk and Warning allow the move. Error, None and Success return false
			// without touching the disk, so a second call after a success does nothing.
			if (StatusLevel != StatusLevelType.PreviewOk && StatusLevel != StatusLevelType.Warning) 
			{
				return false;
			}
			// No exception from File.Move reaches the caller: each one maps to an Error status,
			// and the method returns false.
			try 
			{
				File.Move(OldName.FullName, NewName.FullName);
				// The old name now points at the moved file, so later edits and renames start from
				// the new location.
				OldName = new FileName(NewName);
				SetStatus(StatusLevelType.Success, "Success");
				return true;
			} 
			catch (PathTooLongException) 
			{
				SetStatus(StatusLevelType.Error, "Name Too Long");
			} 
			catch (FileNotFoundException) 
			{
				SetStatus(StatusLevelType.Error, "Cannot Find File");
			} 
			catch (DirectoryNotFoundException) 
			{
				SetStatus(StatusLevelType.Error, "Cannot Find File");
			} 
			catch (System.Exception) 
			{
				SetStatus(StatusLevelType.Error, "Error");
			}
			return false;
		}

		// Edits
		
		public void ChangeNameTo(string name) 
		{
			NewName.Name = name;
			RecomputeStatus();
		}
		
		public void ExtensionChangeTo(string ext) 
		{
			NewName.Ext = ext;
			RecomputeStatus();
		}

		public void ExtensionCaseChange(RenameType type) 
		{
			NewName.Ext = ChangeCaseOfString(NewName.Ext, type);
			RecomputeStatus();
		}

		private static System.Random m_Rand = new System.Random();

		private static string ChangeCaseOfString(string str, RenameType type)
		{
			// An empty string comes back unchanged. A RenameType outside the five case modes also
			// returns the input as it is.
			if (str.Length == 0) 
			{
				return str;
			}
			switch (type) 
			{
				case RenameType.Upper:
					str = str.ToUpper();
					break;
				case RenameType.Lower:
					str = str.ToLower();
					break;
				case RenameType.Sentence: 
				{
					StringBuilder sb = new StringBuilder(str);
					// Sentence case upper-cases the first letter or digit and lower-cases
					// everything after it, leaving leading punctuation alone: "  hello WORLD"
					// becomes "  Hello world".
					bool doUpper = true;
					for (int i = 0; i < sb.Length; i++) 
					{
						if (doUpper && char.IsLetterOrDigit(sb[i])) 
						{
							sb[i] = char.ToUpper(sb[i]);
							doUpper = false;
						} 
						else if (!doUpper) 
						{
							sb[i] = char.ToLower(sb[i]);
						}
					}
					str = sb.ToString();
					break;
				}
				case RenameType.Word: 
				{
					StringBuilder sb = new StringBuilder(str);
					for (int i = 0; i < sb.Length; i++) 
					{
						// A character is capitalised at the start, or after a non-alphanumeric
						// character other than an ASCII or typographic apostrophe. So "don't stop"
						// becomes "Don't Stop", not "Don'T Stop".
						if (i == 0 || !char.IsLetterOrDigit(sb[i-1]) && sb[i-1] != '\'' && sb[i-1] != '\u2019' ) 
						{
							sb[i] = char.ToUpper(sb[i]);
						} 
						else 
						{
							sb[i] = char.ToLower(sb[i]);
						}
					}
					str = sb.ToString();
					break;
				}
				case RenameType.Toggle: 
				{
					StringBuilder sb = new StringBuilder(str);
					for (int i = 0; i < sb.Length; i++) 
					{
						if (char.IsUpper(sb[i])) 
						{
							sb[i] = char.ToLower(sb[i]);
						}
						else if (char.IsLower(sb[i])) 
						{
							sb[i] = char.ToUpper(sb[i]);
						}
					}
					str = sb.ToString();
					break;
				}
				case RenameType.Random: 
				{
					StringBuilder sb = new StringBuilder(str);
					for (int i = 0; i < sb.Length; i++) 
					{
						// Each letter independently has an even chance of lower or upper case, so
						// repeated calls give different results.
						if (char.IsLetter(sb[i]) && m_Rand.Next(2) == 0) 
						{
							sb[i] = char.ToLower(sb[i]);
						} 
						else if (char.IsLetter(sb[i])) 
						{
							sb[i] = char.ToUpper(sb[i]);
						}
					}
					str = sb.ToString();
					break;
				}
			}
			return str;
		}

		public void CaseChange(bool isExtIncluded, RenameType type) 
		{
			string str = NewName.GetName(isExtIncluded);
			str = ChangeCaseOfString(str, type);
			// With isExtIncluded false, SetName replaces only the base name and keeps the current
			// extension.
			NewName.SetName(str, isExtIncluded);
			RecomputeStatus();
		}

		public void CaseSpecialWords(bool isExtIncluded, bool skip1stWord) 
		{
			string str = NewName.GetName(isExtIncluded);
			if (str.Length == 0) 
			{
				return;
			}
			// Format special words
			string[] words = str.Split(' ');
			//common overrides:
			for (int i=0; i<words.Length; i++) 
			{
				// With skip1stWord, the first word, and any word following one that ends in a
				// hyphen, keeps its case. In "Artist - The Song", the entry "-" makes "The" stay
				// capitalised.
				if (skip1stWord && ( i==0
					|| words[i-1].EndsWith("-")))
					continue;
				foreach (string ewrd in EnglishWords) 
				{
					if (string.Compare(words[i], ewrd, true) == 0) 
					{
						words[i] = ewrd;
					}
				}
			}
			// Create string
			{
				StringBuilder sb = new StringBuilder();
				sb.Append(words[0]);
				for (int i=1; i<words.Length; i++) 
				{
					sb.Append(' ');
					sb.Append(words[i]); 
				}
				str = sb.ToString();
				NewName.SetName(str, isExtIncluded);
				RecomputeStatus();
			}
		}

		public void InsertText(bool isExtIncluded, string text, RenameType type, int column, string search, bool caseSensitive) 
		{
			string str = NewName.GetName(isExtIncluded);

			// Start and End override the caller's column. BeforeText and AfterText find it from
			// search. Other types use column as given.
			if (type == RenameType.Start) 
			{
				column = 0;
			} 
			else if (type == RenameType.End) 
			{
				column = str.Length;
			} 
			else if (type == RenameType.BeforeText || type == RenameType.AfterText) 
			{
				// -1 means not found, which includes an empty search, and it leaves the name
				// unchanged below.
				column = -1;
				if (search.Length > 0) 
				{
					if (caseSensitive) 
					{
						column = str.IndexOf(search);
					} 
					else 
					{
						column = str.ToLower().IndexOf(search.ToLower());
					}
					if (column >= 0 && type == RenameType.AfterText) 
					{
						// AfterText inserts just past the match: "Song" with search "So" gives
						// column 2, and text "X" produces "SoXng".
						column += search.Length;
					}
				}
			}
			// An out-of-range column skips the insert, but the name is still written back and the
			// status recomputed.
			if (column >= 0 && column <= str.Length) 
			{
				str = str.Substring(0, column) + text + str.Substring(column);
			}
			NewName.SetName(str, isExtIncluded);
			RecomputeStatus();
		}

		public void DeleteCountedLetters(bool isExtIncluded, int count, RenameType type, int column, string search, bool caseSensitive) 
		{
			string str = NewName.GetName(isExtIncluded);

			if (str.Length == 0) 
			{
				return;
			}
			if (count <= 0) 
			{
				return;
			}
			if (type == RenameType.Start) 
			{
				column = 0;
			} 
			else if (type == RenameType.End) 
			{
				// End deletes the last count characters: "abcdef" with count 2 gives column 4 and
				// leaves "abcd". A count beyond the length clamps to column 0 and deletes
				// everything.
				column = str.Length - count;
				if (column < 0) 
				{
					column = 0;
				}
			} 
			else if (type == RenameType.BeforeText || type == RenameType.AfterText) 
			{
				column = -1;
				if (search.Length > 0) 
				{
					if (caseSensitive) 
					{
						column = str.IndexOf(search);
					} 
					else 
					{
						column = str.ToLower().IndexOf(search.ToLower());
					}
					if (column >= 0 && type == RenameType.BeforeText) 
					{
						// BeforeText deletes up to count characters ending just before the match.
						// If fewer exist, everything before the match goes: "abcdef" with search
						// "d" and count 5 gives count 3 at column 0, leaving "def".
						if (column < count) 
						{
							count = column;
							column = 0;
						} 
						else 
						{
							column -= count;
						}
					}
					if (column >= 0 && type == RenameType.AfterText) 
					{
						column += search.Length;
					}
				}
			}
			if (column >= 0 && column < str.Length) 
			{
				// A span that reaches the end just truncates, so count may exceed the remaining
				// length without an out-of-range Substring.
				if (column + count >= str.Length) 
				{
					str = str.Substring(0, column);
				} 
				else 
				{
					str = str.Substring(0, column) + str.Substring(column+count);
				}
			}
			NewName.SetName(str, isExtIncluded);
			RecomputeStatus();
		}

		private string DeleteTextBetweenTwoChars(string str, char char1, char char2) 
		{
			StringBuilder newStr = new StringBuilder();
			int index0 = 0;
			int index1 = 0;
			int index2 = 0;
			// Each pass copies the text before the next char1 and skips through the following
			// char2, removing both delimiters and what lies between them. An unclosed pair stops
			// the scan and is kept, so "a(b)c(d" becomes "ac(d".
			while (index0 < str.Length)
			{
				// Look for char1.
				index1 = str.IndexOf(char1, index0);
				if (index1 == -1) 
				{
					// char1 not found, no need to continue search.
					break;
				}
				// Look for char2.
				index2 = str.IndexOf(char2, index1);
				if (index2 == -1) 
				{
					// char2 not found, no need to continue search.
					break;
				}
				// Remove extracted part.
				if (index1 > index0) 
				{
					newStr.Append(str, index0, index1 - index0);
				}
				// New start index.
				index0 = index2+1;
			}
			// Finish up last part.
			newStr.Append(str, index0, str.Length - index0);
			str = newStr.ToString();
			return str;
		}

		public void DeleteTextBetween(bool isExtIncluded, bool paren, bool square, bool curly) 
		{
			string str = NewName.GetName(isExtIncluded);
			if (str.Length == 0) 
			{
				return;
			}
			if (paren) 
			{
				str = DeleteTextBetweenTwoChars(str, '(', ')');
			}
			if (square) 
			{
				str = DeleteTextBetweenTwoChars(str, '[', ']');
			}
			if (curly) 
			{
				str = DeleteTextBetweenTwoChars(str, '{', '}');
			}
			NewName.SetName(str, isExtIncluded);
			RecomputeStatus();
		}

		private string Replace(string str, int start, int count, string replace) 
		{
			return str.Substring(0, start) + replace + str.Substring(start + count);
		}

		public void ReplaceText(bool isExtIncluded, RenameType type, string search, string replace, bool caseSensitive) 
		{
			string str = NewName.GetName(isExtIncluded);
			if (str.Length == 0) 
			{
				return;
			}
			if (search.Length == 0) 
			{
				return;
			}
			string strcmp = str;
			// Without case sensitivity, matching runs on lower-cased copies, but the replacement
			// is applied to the original text, so unmatched parts keep their case.
			if (!caseSensitive) 
			{
				strcmp = strcmp.ToLower();
				search = search.ToLower();
			}
			int last = -1;
			int counter = 0;
			int index = strcmp.IndexOf(search);
			while (index != -1) 
			{
				last = index;
				counter += 1;
				if (type == RenameType.All) 
				{
					// After each replacement the comparison copy is rebuilt and the search resumes
					// past the inserted text, so the replacement is never rescanned.
					str = Replace(str, index, search.Length, replace);
					strcmp = str;
					if (!caseSensitive) 
					{
						strcmp = strcmp.ToLower();
					}
					index += replace.Length;
				} 
				else if (type == RenameType.First) 
				{
					str = Replace(str, index, search.Length, replace);
					break;
				} 
				else if (type == RenameType.Second && counter == 2) 
				{
					str = Replace(str, index, search.Length, replace);
					break;
				} 
				else if (type == RenameType.Third && counter == 3) 
				{
					str = Replace(str, index, search.Length, replace);
					break;
				} 
				else 
				{
					// Matches that are not replaced are skipped whole, so matches never overlap.
					// In "a-b-c" with Second, the "-" at 1 is passed over and the one at 3 is
					// replaced, giving "a-b_c" for replace "_".
					index += search.Length;
				}
				index = strcmp.IndexOf(search, index);
			}
			// For Last, the loop runs through every match remembering the final index, and only
			// that match is replaced.
			if (type == RenameType.Last && last != -1) 
			{
				str = Replace(str, last, search.Length, replace);
			}
			NewName.SetName(str, isExtIncluded);
			RecomputeStatus();
		}

		public void AutoNumberAdd(bool isExtIncluded, RenameType type, int digitCount, string text1, string text2, int startWith, int incrementBy, int index) 
		{
			string str = NewName.GetName(isExtIncluded);
			if (digitCount > 0 && digitCount < 100 && startWith >= 0 && incrementBy > 0) 
			{
				// startWith 1, incrementBy 2 and index 3 give 1 + 3*2 = 7, which digitCount 3 pads
				// to "007". Invalid settings skip numbering but still write the name back.
				string numstr = (startWith + index * incrementBy).ToString();
				numstr = ResizeDigits(numstr, digitCount);
				if (type == RenameType.NoOldName) 
				{	// ignore old name
					// The {0} slot is left out, so the current name is dropped and only text1, the
					// number and text2 remain.
					str = string.Format("{1}{2}{3}", str, text1, numstr, text2);
				} 
				else if (type == RenameType.End) 
				{	// number at the end
					str = string.Format("{0}{1}{2}{3}", str, text1, numstr, text2);
				} 
				else if (type == RenameType.Start) 
				{	// number at the start
					str = string.Format("{1}{2}{3}{0}", str, text1, numstr, text2);
				}
			}
			NewName.SetName(str, isExtIncluded);
			RecomputeStatus();
		}

		public void AutoNumberExtend(bool isExtIncluded, RenameType type, int digitCount) 
		{
			string str = NewName.GetName(isExtIncluded);
			
			if (str.Length == 0) 
			{
				return;
			}
			if (digitCount > 0 && digitCount < 100) 
			{
				// Runs of digits become separate entries, so "track5of12" splits into "track",
				// "5", "of", "12", and the first character of each entry tells whether it is a
				// number run.
				string[] substr = SplitForNumbers(str);
				int last = -1;
				int counter = 0;
				for (int i = 0; i < substr.Length; i++) 
				{
					if (char.IsDigit(substr[i][0])) 
					{
						last = i;
						counter += 1;
						if (type == RenameType.All) 
						{
							// All resizes every number, so with digitCount 3 "track5of12" becomes
							// "track005of012".
							substr[i] = ResizeDigits(substr[i], digitCount);
						} 
						else if (type == RenameType.First) 
						{
							substr[i] = ResizeDigits(substr[i], digitCount);
							break;
						} 
						else if (type == RenameType.Second && counter == 2) 
						{
							substr[i] = ResizeDigits(substr[i], digitCount);
							break;
						} 
						else if (type == RenameType.Third && counter == 3) 
						{
							substr[i] = ResizeDigits(substr[i], digitCount);
							break;
						}
					}
				}
				if (type == RenameType.Last && last != -1) 
				{
					substr[last] = ResizeDigits(substr[last], digitCount);
				}
				StringBuilder sb = new StringBuilder();
				foreach (string x in substr) 
				{
					sb.Append(x);
				}
				str = sb.ToString();
			}

			NewName.SetName(str, isExtIncluded);
			RecomputeStatus();
		}

		/// <summary>
		/// Splits str wherever characters switch between digit and non-digit, recording each
		/// boundary index and then slicing. An empty string yields no entries, and a single
		/// character yields itself.
		/// </summary>
		private string[] SplitForNumbers(string str) 
		{
			if (str.Length <= 0) 
			{
				return new string[] {};
			}
			if (str.Length == 1) 
			{
				return new string[] {str};
			}
			// Process.
			int i = 0;
			ArrayList idxlist = new ArrayList();
			bool isPrevDigit = char.IsDigit(str[0]), isDigit = false;
			for (i = 1; i < str.Length; i++) 
			{
				isDigit = char.IsDigit(str[i]);
				if (isDigit != isPrevDigit) 
				{
					idxlist.Add(i);
					isPrevDigit = isDigit;
				}
			}
			string[] substr = new string[idxlist.Count+1];
			int idx = 0;
			for (i = 0; i < idxlist.Count; i++) 
			{
				substr[i] = str.Substring(idx, (int)idxlist[i] - idx);
				idx = (int)idxlist[i];
			}
			substr[idxlist.Count] = str.Substring(idx);
			return substr;
		}

		/// <summary>
		/// Pads with zeros up to count. When the string is longer, it strips leading zeros before
		/// padding: "0042" with count 2 becomes "42", and "000" with count 1 becomes "0". "123"
		/// with count 2 stays "123", since nothing is cut.
		/// </summary>
		private string ResizeDigits(string str, int count) 
		{
			if (count > str.Length) 
			{
				str = str.PadLeft(count, '0');
			} 
			else if (count < str.Length) 
			{
				str = str.TrimStart(new char[]{'0'});
				str = str.PadLeft(count, '0');
			}
			return str;
		}

		public void DeleteExtraSpaces(bool isExtIncluded, bool all, bool end, bool start) 
		{
			string str = NewName.GetName(isExtIncluded);
			if (str.Length == 0) 
			{
				return;
			}
			if (all) 
			{
				// One Replace pass can leave double spaces behind from longer runs ("   " becomes
				// "  "), so the loop repeats until none remain.
				for (; str.IndexOf("  ") != -1; str = str.Replace("  ", " "));
				str = str.Trim();
			}
			if (end) 
			{
				str = str.TrimEnd();
			}
			if (start) 
			{
				str = str.TrimStart();
			}
			NewName.SetName(str, isExtIncluded);
			RecomputeStatus();
		}

		public void SpaceConvert(bool isExtIncluded, bool fromUscore, bool fromPeriod, bool fromHypen, bool fromP20, bool toUscore, bool toPeriod, bool toHypen) 
		{
			string str = NewName.GetName(isExtIncluded);
			if (str.Length == 0) 
			{
				return;
			}
			// All from-conversions run before the to-conversions, so with fromUscore and toPeriod
			// "a_b" becomes "a.b". If several to-options are set, the first one applied uses up
			// every space, and later ones find none.
			if (fromUscore) 
			{
				str = str.Replace('_', ' ');
			}
			if (fromPeriod) 
			{
				str = str.Replace('.', ' ');
			}
			if (fromHypen) 
			{
				str = str.Replace('-', ' ');
			}
			if (fromP20) 
			{
				str = str.Replace("%20", " ");
			}
			if (toUscore) 
			{
				str = str.Replace(' ', '_');
			}
			if (toPeriod) 
			{
				str = str.Replace(' ', '.');
			}
			if (toHypen) 
			{
				str = str.Replace(' ', '-');
			}
			NewName.SetName(str, isExtIncluded);
			RecomputeStatus();
		}

		public void SpaceAroundHypens(bool isExtIncluded) 
		{
			string str = NewName.GetName(isExtIncluded);
			if(str.Length == 0) 
			{
				return;
			}
			// Every hyphen gets a space on both sides whatever spacing it already has, so "a - b"
			// becomes "a  -  b".
			str = str.Replace("-", " - ");
			NewName.SetName(str, isExtIncluded);
			RecomputeStatus();
		}

		public void SpaceSplitCamelCasedWords(bool isExtIncluded, bool numbersToRight) 
		{
			string str = NewName.GetName(isExtIncluded);
			if (str.Length == 0) 
			{
				return;
			}
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < str.Length; i++) 
			{
				// A space goes before a letter that follows a digit (numbersToRight false), or
				// before a digit that follows a letter (true). It also goes before any upper-case
				// letter that follows a lower-case one. So "MySong2Go" gives "My Song2 Go" or "My
				// Song 2Go".
				if (i>0
					&& ! numbersToRight
					&& char.IsDigit(str[i-1]) 
					&& char.IsLetter(str[i])) 
				{
					sb.Append(' ');
				} 
				else if ( i>0
					&& numbersToRight
					&& char.IsLetter(str[i-1])
					&& char.IsDigit(str[i])) 
				{
					sb.Append(' ');
				} 
				else if (i>0 && char.IsLower(str[i-1]) && char.IsUpper(str[i])) 
				{
					sb.Append(' ');
				}
				sb.Append(str[i]);
			}
			str = sb.ToString();
			NewName.SetName(str, isExtIncluded);
			RecomputeStatus();
		}

		// Add Tags

		public TagInfo.Id3Combined GetId3Tag() 
		{
			// The tag is read from OldName.FullName only on first use, and later calls return the
			// cached object.
			if (id3Tag == null) 
			{
				id3Tag = new TagInfo.Id3Combined();
				id3Tag.Read(OldName.FullName);
			}
			return id3Tag;
		}

		public void Mp3Common(RenameType type, bool skipIfEmpty) 
		{
			if (type == RenameType.None) 
			{
				return;
			}
			id3Tag = GetId3Tag();
			bool foundError = false;
			// Each layout replaces only the base name, keeping the current extension, and pads
			// TrackString to two digits, so "3" becomes "03".
			if (type == RenameType.TrTi) 
			{
				// A zero Track, or any empty field the layout uses, marks an error, but the name
				// is still built with the blanks.
				if (id3Tag.Track == 0 || id3Tag.Title == "") 
				{
					foundError = true;
				}
				NewName.NameWoutExt = string.Format("{0} {1}", ResizeDigits(id3Tag.TrackString, 2), id3Tag.Title);
			} 
			else if (type == RenameType.ArTi) 
			{
				if (id3Tag.Artist == "" || id3Tag.Title == "") 
				{
					foundError = true;
				}
				NewName.NameWoutExt = string.Format("{0} - {1}", id3Tag.Artist, id3Tag.Title);
			} 
			else if (type == RenameType.ArAlTi) 
			{
				if (id3Tag.Artist == "" || id3Tag.Album == "" || id3Tag.Title == "") 
				{
					foundError = true;
				}
				NewName.NameWoutExt = string.Format("{0} - {1} - {2}", id3Tag.Artist, id3Tag.Album, id3Tag.Title);
			} 
			else if (type == RenameType.Title) 
			{
				if (id3Tag.Title == "") 
				{
					foundError = true;
				}
				NewName.NameWoutExt = id3Tag.Title;
			} 
			else if (type == RenameType.TrAlTiYe) 
			{
				if (id3Tag.Track == 0 || id3Tag.Album == "" || id3Tag.Title == "" || id3Tag.Year == "") 
				{
					foundError = true;
				}
				NewName.NameWoutExt = string.Format("{0} - {1} - {2} - {3}", ResizeDigits(id3Tag.TrackString, 2), id3Tag.Album, id3Tag.Title, id3Tag.Year);
			} 
			else if (type == RenameType.TrArAlTi) 
			{
				if (id3Tag.Track == 0 || id3Tag.Artist == "" || id3Tag.Album == "" || id3Tag.Title == "") 
				{
					foundError = true;
				}
				NewName.NameWoutExt = string.Format("{0} - {1} - {2} - {3}", ResizeDigits(id3Tag.TrackString, 2), id3Tag.Artist, id3Tag.Album, id3Tag.Title);
			}
			else if (type == RenameType.TrArTi) 
			{
				if (id3Tag.Track == 0 || id3Tag.Artist == "" || id3Tag.Title == "") 
				{
					foundError = true;
				}
				NewName.NameWoutExt = string.Format("{0} - {1} - {2}", ResizeDigits(id3Tag.TrackString, 2), id3Tag.Artist, id3Tag.Title);
			}
			else if (type == RenameType.TrTiYe) 
			{
				if (id3Tag.Track == 0 || id3Tag.Title == "" || id3Tag.Year == "") 
				{
					foundError = true;
				}
				NewName.NameWoutExt = string.Format("{0} - {1} ({2})", ResizeDigits(id3Tag.TrackString, 2), id3Tag.Title, id3Tag.Year);
			} 
			else 
			{
				return;
			}
			// With skipIfEmpty, missing tags give Error, which DoRename refuses. Otherwise they
			// give Warning, which DoRename still carries out. A complete tag goes through the
			// usual RecomputeStatus checks.
			if (foundError) 
			{
				if (skipIfEmpty) 
				{
					SetStatus(StatusLevelType.Error, "Empty Tags");
					return;
				}
			}
			if (foundError) 
			{
				SetStatus(StatusLevelType.Warning, "Empty Tags");
			} 
			else 
			{
				RecomputeStatus();
			}
		}

		/// <summary>
		/// Appends one tag field, between textBefore and textAfter, into newName and returns true.
		/// An empty field other than OldName returns false and leaves newName untouched, so that
		/// segment and its separator are dropped. None sets newName to textBefore alone, and any
		/// other unlisted type throws.
		/// </summary>
		private bool Mp3AddTag(string textBefore, RenameType type, string textAfter, TagInfo.Id3Combined id3Tag, string oldName, ref string newName) 
		{
			string str = "";
			switch (type) 
			{
				case RenameType.Title:
					str = id3Tag.Title;
					break;
				case RenameType.Artist:
					str = id3Tag.Artist;
					break;
				case RenameType.Album:
					str = id3Tag.Album;
					break;
				case RenameType.Year:
					str = id3Tag.Year;
					break;
				case RenameType.Track:
					str = ResizeDigits(id3Tag.TrackString, 2);
					break;
				case RenameType.Genre:
					str = id3Tag.Genre;
					break;
				case RenameType.Comment:
					str = id3Tag.Comment;
					break;
				case RenameType.OldName:
					str = oldName;
					break;
				case RenameType.None:
					newName = textBefore;
					return true;
				default:
					throw new Exception("Unexpected RenameType value.");
			}
			if (type == RenameType.None) 
			{
				return true;
			}
			if (str == "" && type != RenameType.OldName) 
			{
				return false;
			}
			newName = string.Format("{0}{1}{2}", textBefore, str, textAfter);
			return true;
		}

		public void Mp3FreeStyle(string seperator0, RenameType type1, string seperator1, RenameType type2, string seperator2, RenameType type3, string seperator3, bool skipIfEmpty) 
		{
			if (type1 == RenameType.None) 
			{
				return;
			}
			id3Tag = GetId3Tag();
			bool foundError = false;
			// The OldName option uses the file's original base name, not the current edited one.
			string oldName = OldName.NameWoutExt;
			string newName = seperator0;
			// newName is both the running prefix and the output, so each call appends to what came
			// before. With separator0 "", Track, " - ", Title, "" and tags "3" and "Song", the
			// result is "03 - Song".
			if (!Mp3AddTag(newName, type1, seperator1, id3Tag, oldName, ref newName)) 
			{
				foundError = true;
			}
			if (type2 != RenameType.None) 
			{
				if (!Mp3AddTag(newName, type2, seperator2, id3Tag, oldName, ref newName)) 
				{
					foundError = true;
				}
				if (type3 != RenameType.None) 
				{
					if (!Mp3AddTag(newName, type3, seperator3, id3Tag, oldName, ref newName)) 
					{
						foundError = true;
					}
				}
			}
			// The assembled text replaces the base name even when a tag was empty. The status set
			// below decides whether DoRename will use it.
			NewName.NameWoutExt = newName;
			if (foundError) 
			{
				if (skipIfEmpty) 
				{
					SetStatus(StatusLevelType.Error, "Empty Tags");
					return;
				}
			}
			if (foundError) 
			{
				SetStatus(StatusLevelType.Warning, "Empty Tags");
			} 
			else 
			{
				RecomputeStatus();
			}
		}
	}
}
