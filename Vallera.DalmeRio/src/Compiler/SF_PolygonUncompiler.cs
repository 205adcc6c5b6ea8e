/*
 * Rebuilds a polygon component from compiled binary data. After the base class reads the common
 * fields, this reads a version number, the pen settings, a counted list of points and, from
 * version 1101, horizontal and vertical size-offset tags. Each point is stored both as a fraction
 * of the component size and as a pixel point. The reads must keep this order to match the stream.
 */
using System;
using System.IO;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Project;
using System.Data;

namespace Vallera.DalmeRio.Compiler
{
    public class SF_PolygonUncompiler : SF_ComponentUncompiler
    {
        /// <summary>
        /// The lowest stream version that contains the size-offset block.
        /// </summary>
        private const int _Version = 1101;
        private const int _ID = 37;
        public SF_PolygonUncompiler()
        {

        }

        protected override BaseComponent OnCreateComponent()
        {
            return new SF_Polygon();
        }

        protected override void OnUncompiler(IProject project, BaseComponent c, DataSet ds, Stream stream, int id)
        {
            // The base class consumes the common data first, so the stream is positioned at this
            // component's own data.
            base.OnUncompiler(project, c, ds, stream, id);
            SF_Polygon polygon = c as SF_Polygon;

            BinaryReader r = new BinaryReader(stream);
            int version = r.ReadInt32();

            polygon.PropPen.ForeColor = DataConvert.IntToColor(r.ReadInt32());
            polygon.PropPen.BackColor = DataConvert.IntToColor(r.ReadInt32());
            polygon.PropPen.Style = (Property.PenStyle)r.ReadInt32();
            polygon.PropPen.Width = r.ReadInt32();

            int pointCount = r.ReadInt32();

            // Both lists are cleared so the loaded points replace any default points instead of
            // adding to them.
            polygon.Points.Clear();
            polygon.VectorPoints.Clear();

            //讀取Points
            for (int i = 0; i < pointCount; i++)
            {
                System.Drawing.Point pt = new System.Drawing.Point(0);
                pt.X = r.ReadInt32();
                pt.Y = r.ReadInt32();

                System.Drawing.PointF vectorPoint;

                // Version 1000 stores absolute points, so Left and Top are subtracted first: X 150
                // with Left 100 and Width 200 gives 0.25. Later versions store component-relative
                // points, so X 50 with Width 200 also gives 0.25.
                if (version == 1000)
                {
                    vectorPoint = new System.Drawing.PointF();

                    vectorPoint.X = (float)(pt.X - c.Left) / (float)c.Width;
                    vectorPoint.Y = (float)(pt.Y - c.Top) / (float)c.Height;
                }
                else
                {
                    vectorPoint = new System.Drawing.PointF();
                    vectorPoint.X = (float)pt.X / (float)c.Width;
                    vectorPoint.Y = (float)pt.Y / (float)c.Height;
                }

                // The pixel point is rebuilt from the fraction and truncated, for example 200 ×
                // 0.25 = 50.
                pt.X = (int)(c.Width * vectorPoint.X);
                pt.Y = (int)(c.Height * vectorPoint.Y);

                polygon.VectorPoints.Add(vectorPoint);
                polygon.Points.Add(pt);
            }

            //寬高補正
            if (version >= _Version)
            {
                //X
                polygon.PropSizeOffset.H_IsUse = Convert.ToBoolean(r.ReadInt32());

                int h_no = r.ReadInt32();
                // The stored tag number is mapped to a tag Guid through the dataset.
                polygon.PropSizeOffset.H_VarTag.ID = GetTagGuid(h_no, ds);

                //Y
                polygon.PropSizeOffset.V_IsUse = Convert.ToBoolean(r.ReadInt32());

                int v_no = r.ReadInt32();
                polygon.PropSizeOffset.V_VarTag.ID = GetTagGuid(v_no, ds);
            }

        }
    }
}
