/*
 * Rebuilds an SF_Line from its compiled binary record. The base class reads its own part of the
 * stream first. This class then reads a version number, the two endpoints, the pen settings and,
 * for newer records, the size-offset flags and variable tags. Normalized vector points are derived
 * from the endpoints and the line's size. BinaryReader reads strictly in sequence, so the field
 * order here must match the writer's order exactly.
 */
using System;
using System.IO;
using System.Data;
namespace Vallera.DalmeRio.Compiler
{
    using Vallera.DalmeRio.Component;
    using Vallera.DalmeRio.Property;

    /// <summary>
    /// Summary description for SF_LineUncompiler.
    /// </summary>
    public class SF_LineUncompiler : SF_ComponentUncompiler
    {
        /// <summary>
        /// Only records with exactly this version store absolute endpoint coordinates; every other
        /// version stores them relative to the component.
        /// </summary>
        private const int _Version = 1000;
        private const int _ID = 25;

        /// <summary>
        /// Constructor
        /// </summary>
        public SF_LineUncompiler()
        {
        }

        /// <summary>
        /// 建立顯示物件元件
        /// </summary>
        /// <returns></returns>
        protected override BaseComponent OnCreateComponent()
        {
            return new SF_Line();
        }

        protected override void OnUncompiler(Vallera.DalmeRio.Project.IProject project, BaseComponent c, DataSet ds, Stream stream, int id)
        {
            // The base call must come first, because it consumes the leading part of the same
            // stream that is read below.
            base.OnUncompiler(project, c, ds, stream, id);
            SF_Line line = c as SF_Line;
            BinaryReader reader = new BinaryReader(stream);

            int version = reader.ReadInt32();

            if (version == _Version)
            {
                // Converts an absolute coordinate to a component-relative one, for example stored
                // X 30 with Left 10 gives Point X 20.
                line.Points[0].X = reader.ReadInt32() - c.Left;
                line.Points[0].Y = reader.ReadInt32() - c.Top;
                line.Points[1].X = reader.ReadInt32() - c.Left;
                line.Points[1].Y = reader.ReadInt32() - c.Top;
            }
            else
            {
                line.Points[0].X = reader.ReadInt32();
                line.Points[0].Y = reader.ReadInt32();
                line.Points[1].X = reader.ReadInt32();
                line.Points[1].Y = reader.ReadInt32();
            }

            // Each vector point is the endpoint as a fraction of the size, for example X 20 with
            // Width 80 gives 0.25; a zero Width or Height yields an infinite or NaN float rather
            // than an exception.
            line.VectorPoints[0].X = (float)line.Points[0].X / (float)line.Width;
            line.VectorPoints[0].Y = (float)line.Points[0].Y / (float)line.Height;
            line.VectorPoints[1].X = (float)line.Points[1].X / (float)line.Width;
            line.VectorPoints[1].Y = (float)line.Points[1].Y / (float)line.Height;

            line.PropPen.ForeColor = DataConvert.IntToColor(reader.ReadInt32());
            line.PropPen.BackColor = DataConvert.IntToColor(reader.ReadInt32());
            line.PropPen.Style = (PenStyle)reader.ReadInt32();
            line.PropPen.Width = reader.ReadInt32();

            // Only records at version 1101 or later carry these four extra Int32 values; older
            // records end after the pen width.
            if (version >= 1101)
            {
                line.PropSizeOffset.H_IsUse = Convert.ToBoolean(reader.ReadInt32());
                int tag = reader.ReadInt32();
                // The stored integer tag is mapped through ds to the variable GUID that the
                // designer uses.
                line.PropSizeOffset.H_VarTag.ID = GetTagGuid(tag, ds);
                line.PropSizeOffset.V_IsUse = Convert.ToBoolean(reader.ReadInt32());
                tag = reader.ReadInt32();
                line.PropSizeOffset.V_VarTag.ID = GetTagGuid(tag, ds);
            }
        }
    }
}
