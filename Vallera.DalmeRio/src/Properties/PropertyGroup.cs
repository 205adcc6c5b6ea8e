namespace Vallera.DalmeRio.Properties
{
	/// <summary>
	/// 屬性群組
	/// </summary>
	public class PropertyGroup
	{
		private string _id;
		private string _name;
		
		private PropertyItemCollection _properties;

		public PropertyItemCollection Properties
		{			
			get
			{
				return _properties;
			}
		}
        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyGroup"/> class.
        /// </summary>
		public PropertyGroup()
		{
			_properties = new PropertyItemCollection();
		}
	}
}
