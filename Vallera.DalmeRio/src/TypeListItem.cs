namespace Vallera.DalmeRio
{
	/// <summary>
	/// A data type as listed in the variable editor: its type code and display name.
	/// </summary>
	public class TypeListItem
	{
		public int TypeValue;
		public string Name = "";

		public override string ToString()
		{
			return Name;
		}
	}
}
