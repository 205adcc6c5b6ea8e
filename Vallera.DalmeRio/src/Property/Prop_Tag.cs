/*
 * Refers to a variable by name and Guid and records which data types it may bind to. The
 * parameterless constructor allows All. Empty is a single shared instance allowing None.
 */
using System;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Service;

namespace Vallera.DalmeRio.Property
{
	/// <summary>
	/// Prop_Tag 的摘要說明。
	/// </summary>
	public class Prop_Tag
	{
		public string Name="";
		public Guid ID=Guid.Empty;
		[NonSerialized] private static Prop_Tag _empty = new Prop_Tag(SupportDataTypes.None);
		public static Prop_Tag Empty
		{
			get
			{
				return _empty;
			}
		}
		private SupportDataTypes _SupportType;
		public SupportDataTypes SupportType
		{
			get
			{
				return _SupportType;
			}
		}
		public Prop_Tag(SupportDataTypes type)
		{
			_SupportType = type;
		}
		public Prop_Tag()
		{
			_SupportType = SupportDataTypes.All;
		}
		/// <summary>
		/// Copies the private SupportType as well, so the target takes on this tag's type
		/// restriction too.
		/// </summary>
		public void AssignTo(Prop_Tag tag)
		{
			tag.ID=ID;
			tag.Name=Name;
			tag._SupportType = _SupportType;
		}
		

	}
}
