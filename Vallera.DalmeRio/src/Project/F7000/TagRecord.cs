/*
 * Holds data only and has no logic. The strings start empty and Id starts as Guid.Empty, so a new
 * record reads as blank text rather than null until its setters are called, which accept any
 * value, including null.
 */
using System;

namespace Vallera.DalmeRio.Project.F7000
{
	/// <summary>
	/// One row of the variable list: the variable's ID and the texts shown for it.
	/// </summary>
	public class TagRecord
	{
		private Guid _id = Guid.Empty;
		private string _name = "";
		private string _connection = "";
		private int _length;
		private string _comment = "";
		private string _addressSymbol = "";
		private string _type = "";

		public Guid Id
		{
			get { return _id; }
			set { _id = value; }
		}

		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		public string Connection
		{
			get { return _connection; }
			set { _connection = value; }
		}

		public int Length
		{
			get { return _length; }
			set { _length = value; }
		}

		public string Comment
		{
			get { return _comment; }
			set { _comment = value; }
		}

		public string AddressSymbol
		{
			get { return _addressSymbol; }
			set { _addressSymbol = value; }
		}

		public string Type
		{
			get { return _type; }
			set { _type = value; }
		}
	}
}
