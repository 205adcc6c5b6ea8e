using System;

namespace Vallera.DalmeRio.Compiler
{
	/// <summary>
	/// Marks a checker/compiler class with the class ID of the component it serves.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class ComponentCheckedAttribute : Attribute
	{
		private string _classID;

		public ComponentCheckedAttribute(string classID)
		{
			_classID = classID;
		}

		public string ClassID
		{
			get { return _classID; }
		}
	}
}
