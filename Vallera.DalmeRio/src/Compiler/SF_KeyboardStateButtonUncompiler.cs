/*
 * Rebuilds a keyboard state button from the binary layout that SF_KeyboardStateButtonCompiler
 * writes, after the base class has read the common component data. OnCreateComponent supplies a
 * new SF_KeyboardStateButton, and OnUncompiler fills it in place, reading fields strictly in the
 * writer's order. No state items are created here: each record is written into an existing entry
 * of PropState.States. The component must therefore already hold at least as many states, text
 * slots and image slots as the stream lists. Several values are read only to advance the stream:
 * the first state format, the text-record ranges, the trailing zeros, the font count and the state
 * count.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Property;

namespace Vallera.DalmeRio.Compiler
{
	/// <summary>
	/// SF_KeyboardStateButtonUncompiler에 대한 요약 설명입니다.
	/// </summary>
	public class SF_KeyboardStateButtonUncompiler : SF_ComponentUncompiler
	{
		public SF_KeyboardStateButtonUncompiler()
			: base()
		{

		}

		/// <summary>
		/// 여기를 오버라이드해서 new 로 변수를 생성해 주세요.
		/// </summary>
		protected override BaseComponent OnCreateComponent()
		{
			return new SF_KeyboardStateButton();
		}

		/// <summary>
		/// 여기를 오버라이드해서 unComplier process를 구현해 주세요.
		/// </summary>
		protected override void OnUncompiler(IProject project,  BaseComponent c, System.Data.DataSet ds, Stream stream, int id)
		{
			base.OnUncompiler (project, c, ds, stream, id);

            SF_KeyboardStateButton kb = c as SF_KeyboardStateButton;

            CompileReader reader = new CompileReader(stream);
            // The version is read to stay aligned with the stream, but nothing branches on it.
            int version = reader.ReadInt32();

            kb.PropSurface.SurfaceType = reader.ReadInt32();

            // One count sizes both colour arrays, matching the writer, which stores only the
            // OffColor length; all off colours come before all on colours.
            int cnt = reader.ReadInt32();
            kb.PropSurface.OffColor = new Color[cnt];
            kb.PropSurface.OnColor = new Color[cnt];
            for (int i = 0; i < cnt; i++)
            {
                kb.PropSurface.OffColor[i] = reader.ReadColor();
            }
            for (int i = 0; i < cnt; i++)
            {
                kb.PropSurface.OnColor[i] = reader.ReadColor();
            }

            kb.PropFont.Align = reader.ReadAlignment();

            // First StateFormat copy, which is discarded; the value applied comes from the second
            // copy before the image block.
            int type = reader.ReadInt32();

            cnt = reader.ReadInt32();
            for (int i = 0; i < cnt; i++)
            {
                // Index i must already exist in States; in single mode the count is 1, so only
                // States[0] is touched.
                Prop_StateItem_2 item = (Prop_StateItem_2)kb.PropState.States[i];
                // The text record's range is consumed but not applied; MinValue and MaxValue are
                // taken from the image record below.
                int min = reader.ReadInt32();
                int max = reader.ReadInt32();
                int count = reader.ReadInt32();
                for (int j = 0; j < count; j++)
                {
                    item.Text.Text[j] = reader.ReadString();
                }
                item.Text.ForeColor = reader.ReadColor();
                item.Text.BackColor = reader.ReadColor();
                item.Text.BackTransparent = reader.ReadBoolean();
                // The zero placeholder and the per-record alignment are consumed; the component's
                // alignment was already set from the earlier shared field.
                int cnt2 = reader.ReadInt32();
                reader.ReadAlignment();
            }
            kb.PropState.StateFormat = (StateFormats)reader.ReadInt32();

            cnt = reader.ReadInt32();
            for (int i = 0; i < cnt; i++)
            {
                Prop_StateItem_2 item = (Prop_StateItem_2)kb.PropState.States[i];
                // Casting the int back to uint restores values above int.MaxValue, so -1 becomes
                // 4294967295.
                item.MinValue = (uint)reader.ReadInt32();
                item.MaxValue = (uint)reader.ReadInt32();

                int count = reader.ReadInt32();
                for (int j = 0; j < count; j++)
                {
                    item.Image.ImageID[j] = reader.ReadImageName(ds);
                }
                item.Image.SizeMode = (SizeModes)reader.ReadInt32();
                item.Image.UseTransparent = reader.ReadBoolean();
                item.Image.TransparentColor = reader.ReadColor();
                int cnt2 = reader.ReadInt32();
                reader.ReadAlignment();
            }

            // The font count, written as 1, is skipped, and exactly one font is rebuilt into
            // Fonts[0].
            int cnt3 = reader.ReadInt32();
            string name = reader.ReadString();
            float size = reader.ReadSingle();
            FontStyle style = reader.ReadFontStyle();
            kb.PropFont.Fonts[0] = new Font(name, size, style);

            kb.PropShadow.IsUse = reader.ReadBoolean();
            kb.PropShadow.ShadowColor = reader.ReadColor();
            kb.PropShadow.Offset_X = reader.ReadInt32();
            kb.PropShadow.Offset_Y = reader.ReadInt32();

            kb.PropAuthority = reader.ReadInt32();

            kb.PropKeyBoardStateButton.Type = (ButtonStateTypes)reader.ReadInt32();
            // StateCount is consumed without being assigned.
            cnt = reader.ReadInt32();
            kb.PropKeyBoardStateButton.ChangeState = reader.ReadInt32();

            // Macros are read in the writer's order: MouseDown, then MouseUp.
            kb.PropEventTable.GetEvent("MouseDown").MacroCode = reader.ReadMacro(ds);
            kb.PropEventTable.GetEvent("MouseUp").MacroCode = reader.ReadMacro(ds);
		}
	}
}
