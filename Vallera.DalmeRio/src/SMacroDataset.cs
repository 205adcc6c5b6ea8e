using System;
using System.Data;

namespace Vallera.DalmeRio
{
	/// <summary>
	/// Tag table the macro compiler checks names against; callers refill TagInfo from the project
	/// variables (GID, ID, Name, ArrayLength, Type, PLCTag) before each compile.
	/// </summary>
	public class SMacroDataset : DataSet
	{
		public SMacroDataset()
		{
			this.DataSetName = "SMacroDataset";

			DataTable tagInfo = new DataTable( "TagInfo" );
			tagInfo.Columns.Add( "GID", typeof( string ) );
			tagInfo.Columns.Add( "ID", typeof( int ) );
			tagInfo.Columns.Add( "Name", typeof( string ) );
			tagInfo.Columns.Add( "ArrayLength", typeof( int ) ).DefaultValue = 1;
			tagInfo.Columns.Add( "Type", typeof( int ) ).DefaultValue = 0;
			tagInfo.Columns.Add( "PLCTag", typeof( bool ) ).DefaultValue = false;
			this.Tables.Add( tagInfo );
		}
	}
}
