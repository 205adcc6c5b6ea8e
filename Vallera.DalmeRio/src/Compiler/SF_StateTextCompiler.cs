/*
 * Serializes a state-text component for the runtime by appending its fields to the stream after
 * the base component data. It writes a version number, the read tag as an integer, shadow settings
 * and fonts, then the state format and one record per state. Each state record holds its value
 * range, one string per row of the resource data's language table, its colours, speed and
 * alignment. A reader must consume the fields in exactly this order.
 */
using System;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Compiler;
using System.Data;

namespace Vallera.DalmeRio.Compiler
{
    public class SF_StateTextCompiler : SF_ComponentCompiler
    {
        private const Int32 _Version = 1001;
        private const Int32 _ID = 18;

        public SF_StateTextCompiler() { }

        public override int GetObjectID(Component.BaseComponent c)
        {
            return _ID;
        }

        public override void Compiler(Component.BaseComponent c, DataSet resData, System.IO.Stream stream)
        {
            SF_StateText txt = (SF_StateText)c;

            // The base compiler writes the common component data first, so the fields below follow
            // it in the stream.
            base.Compiler(c, resData, stream);

            System.IO.BinaryWriter bw = new System.IO.BinaryWriter(stream);

            bw.Write(_Version);

            // The tag's Guid is mapped to an integer through the resource data, so that data must
            // already hold the variable mapping.
            bw.Write(DataConvert.VarGuidToInt(txt.PropReadTag.ID,resData));
            bw.Write(Convert.ToInt32(txt.PropShadow.IsUse));
            bw.Write(DataConvert.ColorToInt(txt.PropShadow.ShadowColor));
            bw.Write(txt.PropShadow.Offset_X);
            bw.Write(txt.PropShadow.Offset_Y);

            CompilerHelper.WriterMultiFont(bw, resData, txt.PropFonts);

            DataTable langTable = resData.Tables["LanguageTable"];

            bw.Write((Int32)(txt.PropState.StateFormat));

            bw.Write(txt.PropState.States.Count);

            foreach (Property.Prop_StateItem_2 state in txt.PropState.States)
            {
                bw.Write(state.MinValue);
                bw.Write(state.MaxValue);

                // The language count is repeated inside every state record rather than written
                // once.
                bw.Write(langTable.Rows.Count);

                // Strings are reordered from each row's OriginalIndex to its Index. For example, a
                // row with OriginalIndex 2 and Index 0 puts the state's third text first in the
                // output. Every Index must lie below the row count, or the array write throws.
                string[] lang = new string[langTable.Rows.Count];

                foreach (DataRow row in langTable.Rows)
                {
                    Int32 originalIndex = (Int32)row["OriginalIndex"];
                    Int32 destinationIndex = (Int32)row["Index"];

                    lang[destinationIndex] = state.Text.Text[originalIndex];
                }

                // Slots that no row filled stay null and are still passed to WriteString.
                for (Int32 i = 0; i < lang.Length; i++)
                {
                    StringProcess.WriteString(bw, lang[i]);
                }

                bw.Write(DataConvert.ColorToInt(state.Text.ForeColor));
                bw.Write(DataConvert.ColorToInt(state.Text.BackColor));
                bw.Write(Convert.ToInt32(state.Text.BackTransparent));
                bw.Write((Int32)state.Speed);
                bw.Write(DataConvert.AlignToInt(state.TextAlign));
            }
        }
    }
}
