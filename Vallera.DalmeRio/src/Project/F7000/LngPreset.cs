using System;
using System.Drawing;

namespace Vallera.DalmeRio.Project.F7000
{
	/// <summary>
	/// One predefined language: its numeric ID, display name, code, default font and decimal
	/// point style.
	/// </summary>
	public class LngPreset
	{
		int fID;

		public string LngName = "";
		public string LangCode = "";
		public Font OriginFont = null;
		public string PointStyle = ".";

		public LngPreset(int id)
		{
			fID = id;
		}

		public int ID
		{
			get { return fID; }
		}

		public override string ToString()
		{
			return LngName;
		}
	}
}
