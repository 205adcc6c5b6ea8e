using System;
using System.Data;

namespace Vallera.DalmeRio.Device.Controller
{
	/// <summary>
	/// Typed protocol table read by ProtocolDataAdapter: one ProtocolMap row per protocol
	/// (Manufacturer, Series, CPU, Link, and the controller ID in Protocol).
	/// </summary>
	public class ProtocolDataSet : DataSet
	{
		private ProtocolMapDataTable _protocolMap;

		public ProtocolDataSet()
		{
			DataSetName = "ProtocolDataSet";
			_protocolMap = new ProtocolMapDataTable();
			Tables.Add(_protocolMap);
		}

		public ProtocolMapDataTable ProtocolMap
		{
			get { return _protocolMap; }
		}

		/// <summary>
		/// The ProtocolMap table; Select returns ProtocolMapRow arrays.
		/// </summary>
		public class ProtocolMapDataTable : DataTable
		{
			public ProtocolMapDataTable() : base("ProtocolMap")
			{
				Columns.Add("Manufacturer", typeof(string));
				Columns.Add("Series", typeof(string));
				Columns.Add("CPU", typeof(string));
				Columns.Add("Link", typeof(string));
				Columns.Add("Protocol", typeof(int));
			}

			protected override Type GetRowType()
			{
				return typeof(ProtocolMapRow);
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new ProtocolMapRow(builder);
			}
		}

		/// <summary>
		/// One row of ProtocolMap.
		/// </summary>
		public class ProtocolMapRow : DataRow
		{
			internal ProtocolMapRow(DataRowBuilder rb) : base(rb)
			{
			}

			public string Manufacturer
			{
				get { return (string)this["Manufacturer"]; }
				set { this["Manufacturer"] = value; }
			}

			public string Series
			{
				get { return (string)this["Series"]; }
				set { this["Series"] = value; }
			}

			public string CPU
			{
				get { return (string)this["CPU"]; }
				set { this["CPU"] = value; }
			}

			public string Link
			{
				get { return (string)this["Link"]; }
				set { this["Link"] = value; }
			}

			public int Protocol
			{
				get { return (int)this["Protocol"]; }
				set { this["Protocol"] = value; }
			}
		}
	}
}
