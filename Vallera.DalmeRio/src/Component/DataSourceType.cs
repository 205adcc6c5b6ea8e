namespace Vallera.DalmeRio.Component
{
	/// <summary>
	/// Where a value (a limit, a recipe table or record, a group) comes from: a constant typed in
	/// the designer, or the value of a variable. Stored as an int in the property classes.
	/// </summary>
	public enum DataSourceType
	{
		Constant = 0,
		Variable = 1
	}
}
