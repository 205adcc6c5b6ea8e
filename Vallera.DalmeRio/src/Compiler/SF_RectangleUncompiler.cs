/*
 * Rebuilds an SF_Rectangle from its compiled record. OnCreateComponent supplies the empty
 * instance, and OnUncompiler reads, after the base header, a version number followed by the pen,
 * brush and rectangle settings in the order they were written. Records of version 1001 or later
 * carry four extra values for the size offset.
 */
using System;
using System.Data;
using System.IO;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Property;

namespace Vallera.DalmeRio.Compiler
{
	/// <summary>
	/// Description for SF_RectangleUncompiler.
	/// </summary>
	public class SF_RectangleUncompiler : SF_ComponentUncompiler
	{
		private const int _Version = 1000;
		private const int _ID = 32;
		public SF_RectangleUncompiler()
		{
		}
        protected override BaseComponent OnCreateComponent()
        {
            return new SF_Rectangle();
        }
        protected override void OnUncompiler(IProject project, BaseComponent c, DataSet ds, Stream stream, int id)
        {
            // The base reader consumes the shared header first, leaving the stream positioned at
            // the version Int32.
            base.OnUncompiler(project, c, ds, stream, id);
            SF_Rectangle component = c as SF_Rectangle;
            BinaryReader reader = new BinaryReader(stream);
            int v = reader.ReadInt32();
            component.PropPen.ForeColor = DataConvert.IntToColor(reader.ReadInt32());
            component.PropPen.BackColor = DataConvert.IntToColor(reader.ReadInt32());
            component.PropPen.Style = (PenStyle)reader.ReadInt32();
            component.PropPen.Width = reader.ReadInt32();
            component.PropBrush.ForeColor = DataConvert.IntToColor(reader.ReadInt32());
            component.PropBrush.BackColor = DataConvert.IntToColor(reader.ReadInt32());
            component.PropBrush.FillStyle = reader.ReadInt32();
            component.PropRectangle.RectangleType = reader.ReadInt32();
            component.PropRectangle.Width = reader.ReadInt32();
            component.PropRectangle.Height = reader.ReadInt32();
            // For v 1000 reading stops after Height; for v 1001 four more Int32s follow:
            // horizontal flag, horizontal variable index, vertical flag, vertical variable index.
            if (v >= 1001)
            {
                component.PropSizeOffset.H_IsUse = Convert.ToBoolean(reader.ReadInt32());
                int VarID_H = reader.ReadInt32();
                component.PropSizeOffset.H_VarTag.ID = GetTagGuid(VarID_H, ds);
                component.PropSizeOffset.V_IsUse = Convert.ToBoolean(reader.ReadInt32());
                int VarID_V = reader.ReadInt32();
                component.PropSizeOffset.V_VarTag.ID = GetTagGuid(VarID_V, ds);
            }
        }
	}
}
