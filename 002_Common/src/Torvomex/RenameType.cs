namespace Torvomex
{
	/// <summary>
	/// The choices the rename actions of FileRenamer take: a case, a position, an occurrence, a
	/// number place or an ID3 tag pattern and field.
	/// </summary>
	public enum RenameType
	{
		None,
		// case
		Lower, Upper, Word, Sentence, Toggle, Random,
		// position
		Start, End, Column, BeforeText, AfterText, NoOldName,
		// occurrence
		All, First, Second, Third, Last,
		// common mp3 name patterns
		TrTi, ArTi, ArAlTi, TrAlTiYe, TrArAlTi, TrArTi, TrTiYe,
		// mp3 tag fields
		Title, Artist, Album, Track, Year, Genre, Comment, OldName
	}
}
