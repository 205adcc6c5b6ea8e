/*
 * Rebuilds a circle dial component from a compiled binary stream. OnCreateComponent supplies an
 * empty SF_CircleDial, and OnUncompiler fills it by first letting the base read the common fields
 * and then reading the dial's own fields in a fixed order. Most values are little-endian 32-bit
 * words, because BinaryReader reads them that way. Tag indices are turned into a guid and a name
 * through the DataSet. The signedness of the bound read tag decides whether constant limits and
 * area end values are read as Int32 or UInt32. No field says what it is, so the read order must
 * match the writer word for word.
 */
using System;
using System.IO;
using System.Data;
using System.Drawing;

using Vallera.DalmeRio;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Compiler;

using GraphComponent = Vallera.DalmeRio.Component;

namespace Vallera.DalmeRio.Compiler
{
	/// <summary>
	/// SF_CircleDialUncompiler
	/// </summary>
	public class SF_CircleDialUncompiler : Vallera.DalmeRio.Compiler.SF_ComponentUncompiler
	{
		/// <summary>
		/// version
		/// </summary>
		private const int _Version= 1000;

		private const int _ID = 48;

		/// <summary>
		/// SF_CircleDialUncompiler
		/// </summary>
		public SF_CircleDialUncompiler()
		{
		}
		/// <summary>
		/// OnCreateComponent
		/// </summary>
        protected override Vallera.DalmeRio.Component.BaseComponent OnCreateComponent()
        {
            // Supplies the concrete type that OnUncompiler casts c to; any other type would leave
            // dial null there.
            return new SF_CircleDial();
        }

		
		/// <summary>
		/// OnUncompiler
		/// </summary>
        protected override void OnUncompiler(IProject project, BaseComponent c, DataSet ds, Stream stream, int id)
        {
            // Runs first so that the dial fields below are read from wherever the base left the
            // shared stream.
            base.OnUncompiler(project, c, ds, stream, id);

            // The reader is not disposed, because disposing a BinaryReader closes the stream it
            // wraps, and the caller still owns that stream.
            BinaryReader br = new BinaryReader(stream);
            int tempId;
            SF_CircleDial dial = c as SF_CircleDial;

            // Consumes the version word that comes before the dial fields.
            int version = br.ReadInt32();

            dial.PropCircleDial.MeterDirection= (Directions)br.ReadInt32();

            // Looks up this one index in ds to get the tag's guid and name, and it also supplies
            // tagType below.
            tempId = br.ReadInt32();
            dial.PropCircleDial.Read.ID = GetTagGuid(tempId, ds);
            dial.PropCircleDial.Read.Name = GetTagName(tempId, ds);

            // The read tag's type decides signedness for every constant limit and area end value
            // that follows.
            DataTypes tagType = this.GetTagType(tempId,ds);

            // Type 0 means a constant limit: a value word and then an ignored tag-index word. Any
            // other type means an ignored constant word and then a tag index. Both branches read
            // two words, so the stream stays aligned. For example, with a signed tag the bytes FF
            // FF FF FF become -1, and with an unsigned tag they become 4294967295.
            dial.PropScale.MaxType = br.ReadInt32();
            if (dial.PropScale.MaxType == 0)
            {
                if((tagType&DataTypes.Signed)!=0)
                {
                    dial.PropScale.Max_Constant= br.ReadInt32();
                }
                else
                {
                    dial.PropScale.Max_Constant= br.ReadUInt32();
                }

                //Max_TagIndex
                br.ReadInt32();
            }
            else
            {
                // Skips the constant slot, which a tag-bound limit does not use.
                br.ReadInt32();

                tempId = br.ReadInt32();
                dial.PropScale.MaxVarID.ID = GetTagGuid(tempId, ds);
                dial.PropScale.MaxVarID.Name = GetTagName(tempId, ds);
            }
            // The minimum uses the same two-word layout as the maximum.
            dial.PropScale.MinType = br.ReadInt32();
            if (dial.PropScale.MinType == 0)
            {
                if ((tagType & DataTypes.Signed) != 0)
                {
                    dial.PropScale.Min_Constant = br.ReadInt32();
                }
                else
                {
                    dial.PropScale.Min_Constant = br.ReadUInt32();
                }
                //Min_TagIndex
                br.ReadInt32();
            }
            else
            {
                br.ReadInt32();

                tempId = br.ReadInt32();
                dial.PropScale.MinVarID.ID = GetTagGuid(tempId, ds);
                dial.PropScale.MinVarID.Name = GetTagName(tempId, ds);
            }

            dial.PropCircleDial.StartAngle= br.ReadInt32();

            dial.PropCircleDial.SlantAngle = br.ReadInt32();

            // Colors are stored as packed integers, and DataConvert.IntToColor turns them into
            // Color values.
            dial.PropCircleDial.ScaleColor = DataConvert.IntToColor(br.ReadInt32());

            dial.PropCircleDial.MainScale = br.ReadInt32();

            dial.PropCircleDial.DeputyScale = br.ReadInt32();

            // One word between DeputyScale and the brush is read and not assigned anywhere.
            br.ReadInt32();

            dial.PropBrush.ForeColor = DataConvert.IntToColor(br.ReadInt32());
            dial.PropBrush.BackColor = DataConvert.IntToColor(br.ReadInt32());
            dial.PropBrush.FillStyle = br.ReadInt32();

            dial.PropScale.FigureLength = br.ReadInt32();

            dial.PropScale.DotPosition = br.ReadInt32();

            // Convert.ToBoolean on an int gives true for any nonzero value.
            dial.PropScale.IsShowFigure = Convert.ToBoolean(br.ReadInt32()); ;

            dial.PropScale.TextColor = DataConvert.IntToColor(br.ReadInt32());

            dial.PropScale.IsRevrerse = Convert.ToBoolean(br.ReadInt32());

            dial.PropCircleDial.NeedleColor = DataConvert.IntToColor(br.ReadInt32());
            // Each area block is 16 bytes: an end value, a fill style, a fore color and a back
            // color. A block is read only when AreaCount is greater than its index. A count of 2
            // reads blocks 0 and 1 (32 bytes). A count of 0 or less reads none. A count above 5
            // still reads only five blocks.
            dial.PropArea.AreaCount = br.ReadInt32();

            if (dial.PropArea.AreaCount > 0)
            {
                if ((tagType & DataTypes.Signed) != 0)
                {
                    dial.PropArea.EndValue[0] = br.ReadInt32();
				
                }
                else
                {
                    dial.PropArea.EndValue[0] = br.ReadUInt32();
                }
				
                dial.PropBrush1.FillStyle = br.ReadInt32();
                dial.PropBrush1.ForeColor = DataConvert.IntToColor(br.ReadInt32());
                dial.PropBrush1.BackColor = DataConvert.IntToColor(br.ReadInt32());

                // Marks this area as enabled, since its block was present in the stream.
                dial.PropArea.IsEnableFlage[0] = true;
            }

            if (dial.PropArea.AreaCount > 1)
            {
                if ((tagType & DataTypes.Signed) != 0)
                {
                    dial.PropArea.EndValue[1] = br.ReadInt32();
				
                }
                else
                {
                    dial.PropArea.EndValue[1] = br.ReadUInt32();
                }
                dial.PropBrush2.FillStyle = br.ReadInt32();
                dial.PropBrush2.ForeColor = DataConvert.IntToColor(br.ReadInt32());
                dial.PropBrush2.BackColor = DataConvert.IntToColor(br.ReadInt32());

                dial.PropArea.IsEnableFlage[1] = true;
            }

            if (dial.PropArea.AreaCount > 2)
            {

                if ((tagType & DataTypes.Signed) != 0)
                {
                    dial.PropArea.EndValue[2] = br.ReadInt32();
				
                }
                else
                {
                    dial.PropArea.EndValue[2] = br.ReadUInt32();
                }
                dial.PropBrush3.FillStyle = br.ReadInt32();
                dial.PropBrush3.ForeColor = DataConvert.IntToColor(br.ReadInt32());
                dial.PropBrush3.BackColor = DataConvert.IntToColor(br.ReadInt32());
                dial.PropArea.IsEnableFlage[2] = true;
            }

            if (dial.PropArea.AreaCount > 3)
            {
                if ((tagType & DataTypes.Signed) != 0)
                {
                    dial.PropArea.EndValue[3] = br.ReadInt32();
				
                }
                else
                {
                    dial.PropArea.EndValue[3] = br.ReadUInt32();
                }
                dial.PropBrush4.FillStyle = br.ReadInt32();
                dial.PropBrush4.ForeColor = DataConvert.IntToColor(br.ReadInt32());
                dial.PropBrush4.BackColor = DataConvert.IntToColor(br.ReadInt32());

                dial.PropArea.IsEnableFlage[3] = true;
            }

            if (dial.PropArea.AreaCount > 4)
            {
                if ((tagType & DataTypes.Signed) != 0)
                {
                    dial.PropArea.EndValue[4] = br.ReadInt32();
				
                }
                else
                {
                    dial.PropArea.EndValue[4] = br.ReadUInt32();
                }
                dial.PropBrush5.FillStyle = br.ReadInt32();
                dial.PropBrush5.ForeColor = DataConvert.IntToColor(br.ReadInt32());
                dial.PropBrush5.BackColor = DataConvert.IntToColor(br.ReadInt32());

                dial.PropArea.IsEnableFlage[4] = true;
            }

            // The font trailer follows the area blocks, so where it starts depends on AreaCount.
            // It holds a string read by StringProcess, a single-precision size and a style word.
            string fontName = StringProcess.ReadString(br);
            float fontSize = br.ReadSingle();
            FontStyle fontStyle = DataConvert.IntToFontStyle(br.ReadInt32());

            dial.PropScale.PropFont.Font = new System.Drawing.Font(fontName, fontSize, fontStyle);

            return;
        }
	}
}
