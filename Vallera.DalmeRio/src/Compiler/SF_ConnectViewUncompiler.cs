/*
 * Rebuilds a connect-view component from a flat binary record. OnCreateComponent supplies an empty
 * SF_ConnectView, and OnUncompiler fills it after the base class has run on the same stream. It
 * reads fixed-width fields in a fixed order. A leading version number chooses between a single
 * font and a multi-font block, and the record ends with a counted list of column definitions.
 */
namespace Vallera.DalmeRio.Compiler
{
	using System.IO;
	using System.Data;
	using System.Collections;
	using System.Windows.Forms;
	using Vallera.DalmeRio.Project;
	using Vallera.DalmeRio.Component;
	using Vallera.DalmeRio.Project.F7000;
	using Vallera.DalmeRio.Service;
	using Vallera.DalmeRio.Property;
	
	public class SF_ConnectViewUncompiler : SF_ComponentUncompiler
	{
		public SF_ConnectViewUncompiler()
		{
		}
		protected override BaseComponent OnCreateComponent()
		{
			return new SF_ConnectView();
		}
		
		protected override void OnUncompiler(Vallera.DalmeRio.Project.IProject project, BaseComponent c, DataSet ds, Stream stream, int id)
		{
			base.OnUncompiler (project, c, ds, stream, id);
			SF_ConnectView comp = c as SF_ConnectView;
			// Every read below advances the shared stream, so the order of these calls is the
			// record layout; moving one line shifts every later field.
			BinaryReader reader = new BinaryReader(stream);
			int version = reader.ReadInt32();
			comp.PropAuthority = reader.ReadInt32();
			comp.PropConnectView.RowHeight = reader.ReadInt32();
			comp.PropConnectView.TitleColor.ForeColor = DataConvert.IntToColor(reader.ReadInt32());
			comp.PropConnectView.TitleColor.BackColor = DataConvert.IntToColor(reader.ReadInt32());
			comp.PropConnectView.MainColor.ForeColor = DataConvert.IntToColor(reader.ReadInt32());
			comp.PropConnectView.MainColor.BackColor = DataConvert.IntToColor(reader.ReadInt32());
			// Selection colors are stored back color first, the reverse of the title and main
			// pairs above.
			comp.PropConnectView.SelectColor.BackColor = DataConvert.IntToColor(reader.ReadInt32());
			comp.PropConnectView.SelectColor.ForeColor = DataConvert.IntToColor(reader.ReadInt32());
			// Version 1000 or lower stores one font (name, size, style) that is applied to every
			// font slot; newer records go through ReadMultiFont.
			if(version <= 1000)
			{
				string fontName = StringProcess.ReadString(reader);
				float size = reader.ReadSingle();
				System.Drawing.FontStyle style = DataConvert.IntToFontStyle(reader.ReadInt32());
				comp.PropFonts.SetAllFont(new System.Drawing.Font(fontName, size, style));
			}
			else
			{
				UncompilerHelper.ReadMultiFont(reader, comp.PropFonts);
			}
			// The column list is replaced, not appended to, so a count of zero leaves the view
			// with no columns.
			comp.PropConnectView.ColumnStructures = new ArrayList();
			int columnstructurecount = reader.ReadInt32();
			for(int i = 0; i<columnstructurecount; i++)
			{
                ConnectColumnStructure cs = new ConnectColumnStructure();
				cs.DataIndex =(Vallera.DalmeRio.Property.DataIndex)reader.ReadInt32();
				cs.ColumnWidth = reader.ReadInt32();
				int cworldcount = reader.ReadInt32();
				for(int j = 0; j < cworldcount; j++)
				{
					cs.ColumnName.Text[j] = StringProcess.ReadString(reader);  
				}
				comp.PropConnectView.ColumnStructures.Add(cs);
			}
		}
	}
}
