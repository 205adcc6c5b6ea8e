using System;

namespace Vallera.DalmeRio
{
	/// <summary>
	/// 帶有亮度屬性
	/// </summary>
	public class BackLightStructure
	{
		/// <summary>
		/// 是否使用亮度屬性
		/// </summary>
		public bool Use = false;

		/// <summary>
		/// Guid.Empty means no variable is bound; it is only meaningful when Use is true.
		/// </summary>
		public Guid Variable = Guid.Empty;
	}

}
