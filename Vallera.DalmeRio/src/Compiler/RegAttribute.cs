using System;

namespace Vallera.DalmeRio.Compiler
{
	/// <summary>
	/// Registration mark of a checker/compiler class: whether it is registered, and two texts
	/// (empty where the class gives none).
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class RegAttribute : Attribute
	{
		private bool _register;
		private string _name;
		private string _description;

		public RegAttribute(bool register, string name, string description)
		{
			_register = register;
			_name = name;
			_description = description;
		}

		public bool Register
		{
			get { return _register; }
		}

		public string Name
		{
			get { return _name; }
		}

		public string Description
		{
			get { return _description; }
		}
	}
}
