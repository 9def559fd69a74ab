namespace Torvomex
{
	/// <summary>
	/// One entry of a combo box: the text shown (Name) and the RenameType it stands for (Value).
	/// </summary>
	public class ComboItem
	{
		private string m_Name;
		private RenameType m_Value;

		public ComboItem(string name, RenameType value)
		{
			m_Name = name;
			m_Value = value;
		}

		public string Name
		{
			get { return m_Name; }
		}

		public RenameType Value
		{
			get { return m_Value; }
		}
	}
}
