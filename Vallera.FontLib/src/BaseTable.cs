namespace Vallera.FontLib
{
	/// <summary>
	/// Summary description for BaseTable.
	/// </summary>
	public class BaseTable
	{
		public BaseTable()
		{
		}

		/// <summary>
		/// LoadFromFile Ê≠§ÂáΩÊï∏ÁáÿÁî± child class Ëá™Ë°åÂÆöÁæ©ËÆÄÂèñË°®Ê†ºÁöÑË°åÁÇ∫
		/// </summary>
		public virtual void LoadFromFile(BigEndianBinaryReader reader)
		{
		}

	}
}
