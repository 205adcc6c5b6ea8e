/*
 * Rebuilds an SF_StateText from its compiled record, handling two layouts told apart by the
 * version read after the base header. Records of version 1000 or lower carry one alignment up
 * front and a single font; later ones carry a multi-font block plus a speed and alignment for each
 * state. The read tag index is turned into the tag's Guid and name through the data set. The state
 * list is then cleared and refilled from the stream.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Component;

namespace Vallera.DalmeRio.Compiler
{
	/// <summary>
	/// Description for SF_StateTextUncompiler.
	/// </summary>
	public class SF_StateTextUncompiler : SF_ComponentUncompiler
	{
		private const int _ID = 18;
		public SF_StateTextUncompiler()
		{
		}
        protected override BaseComponent OnCreateComponent()
        {
            return new SF_StateText();
        }
        protected override void OnUncompiler(IProject project, BaseComponent c, DataSet ds, Stream stream, int id)
        {
            base.OnUncompiler(project, c, ds, stream, id);
            SF_StateText stateText = c as SF_StateText;
            BinaryReader reader = new BinaryReader(stream);
            int version = reader.ReadInt32();
            // Only a default: for version 1000 or lower it is replaced by the stored alignment,
            // which is then copied into every state.
            ContentAlignment Havlign = ContentAlignment.MiddleCenter;
            if (version <= 1000)
            {
                Havlign = DataConvert.IntToAlign(reader.ReadInt32());
            }
            int TagID = reader.ReadInt32();
            stateText.PropReadTag.ID = GetTagGuid(TagID, ds);
            stateText.PropReadTag.Name = GetTagName(TagID, ds);
			GetTagType(TagID,ds);
			stateText.PropShadow.IsUse=Convert.ToBoolean(reader.ReadInt32());
			stateText.PropShadow.ShadowColor=DataConvert.IntToColor(reader.ReadInt32());
			stateText.PropShadow.Offset_X=reader.ReadInt32();
			stateText.PropShadow.Offset_Y=reader.ReadInt32();

            if (version <= 1000)
            {
                string FontName = StringProcess.ReadString(reader);
                float FontSize = reader.ReadSingle();
                FontStyle FontStyle = DataConvert.IntToFontStyle(reader.ReadInt32());
                // Old records hold a single font, so it is applied to every font slot of the
                // component.
                stateText.PropFonts.SetAllFont(new Font(FontName, FontSize, FontStyle));
            }
            else
            {
                UncompilerHelper.ReadMultiFont(reader, stateText.PropFonts);
            }

            stateText.PropState.StateFormat = (Property.StateFormats)reader.ReadInt32();
            int StateCount = reader.ReadInt32();
            // Clearing first makes the loaded states replace the new component's default ones
            // instead of adding to them.
            stateText.PropState.States.Clear();
            for (int i = 0; i < StateCount; i++)
            {
                Property.Prop_StateItem_2 item = new Vallera.DalmeRio.Property.Prop_StateItem_2();
                item.MinValue = reader.ReadUInt32();
                item.MaxValue = reader.ReadUInt32();
                {
                    // The stored text count l must not exceed the length of item.Text.Text, since
                    // entries are assigned by index.
                    int l = reader.ReadInt32();
                    for (int j = 0; j < l; j++)
                    {
                        item.Text.Text[j] = StringProcess.ReadString(reader);
                    }
                }
                item.Text.ForeColor = DataConvert.IntToColor(reader.ReadInt32());
                item.Text.BackColor = DataConvert.IntToColor(reader.ReadInt32());
                item.Text.BackTransparent = Convert.ToBoolean(reader.ReadInt32());
                // Version 1001 and up store speed and alignment per state; older states get speed
                // 0 and the shared Havlign, so a version 1000 record storing MiddleLeft gives
                // every state MiddleLeft.
                if (version >= 1001)
                {
                    item.Speed = (Vallera.DalmeRio.Property.GlistenSpeed)reader.ReadInt32();
                    item.TextAlign = DataConvert.IntToAlign(reader.ReadInt32());
                }
                else
                {
                    item.Speed = (Vallera.DalmeRio.Property.GlistenSpeed)0;
                    item.TextAlign = Havlign;
                }
                stateText.PropState.States.Add(item);
            }
        }
	}
}
