/*
 * Serializes a label component into a compiled binary stream and rebuilds a keyboard label from
 * one. SF_LabelCompiler lets the base compiler write the shared component data first. It then
 * appends the label's version, colors, flags, shadow settings, fonts, alignment and text in a
 * fixed order. SF_KeyboardLabelUncompiler creates an empty SF_KeyboardLabel and lets the base
 * uncompiler fill the shared part. It then reads its own fields one after another from the
 * stream's current position.
 */
namespace Vallera.DalmeRio.Compiler
{
	using System;
    using System.IO;
    using System.Data;
    using Vallera.DalmeRio.Component;

	public class SF_LabelCompiler : SF_ComponentCompiler
	{
        private const int _Version = 1001;
        private const int _ID = 34;

        public SF_LabelCompiler()
        {
        }
        /// <summary>
        /// The same object ID is returned whatever component is passed in.
        /// </summary>
        public override int GetObjectID(BaseComponent c)
        {
            return _ID;
        }
        public override void Compiler(BaseComponent c, DataSet resData, Stream stream)
        {		
            // The direct cast throws InvalidCastException for any other component type, before
            // anything reaches the stream.
            SF_Label label = (SF_Label)c;

            // Shared component data goes first, so the label fields start where the base output
            // ends.
            base.Compiler(c, resData, stream);

            BinaryWriter writer = new BinaryWriter(stream);
            writer.Write(_Version);
            writer.Write(DataConvert.ColorToInt(label.PropText.ForeColor));
            writer.Write(DataConvert.ColorToInt(label.PropText.BackColor));
            // Convert.ToInt32 turns each flag into 1 or 0, so it takes a full four-byte integer
            // like the fields around it.
            writer.Write(Convert.ToInt32(label.PropText.BackTransparent));
            writer.Write(Convert.ToInt32(label.PropShadow.IsUse));
            writer.Write(DataConvert.ColorToInt(label.PropShadow.ShadowColor));
            writer.Write(label.PropShadow.Offset_X);
            writer.Write(label.PropShadow.Offset_Y);
            // Fonts and text both go through CompilerHelper with resData, with alignment written
            // between them, so a reader must take fonts, then alignment, then text.
            CompilerHelper.WriterMultiFont(writer, resData, label.PropFonts);
            writer.Write(DataConvert.AlignToInt(label.PropFonts.Align));
            CompilerHelper.WriterMultiText(writer, resData, label.PropText);
        }
    }

    public class SF_KeyboardLabelUncompiler : SF_ComponentUncompiler
    {
        public SF_KeyboardLabelUncompiler()
        {
        }
        protected override BaseComponent OnCreateComponent()
        {
            return new SF_KeyboardLabel();
        }
        protected override void OnUncompiler(Vallera.DalmeRio.Project.IProject project, BaseComponent c, DataSet ds, Stream stream, int id)
        {
            base.OnUncompiler(project, c, ds, stream, id);
            SF_KeyboardLabel label = c as SF_KeyboardLabel;
            CompileReader reader = new CompileReader(stream);
            // The leading integer is read and discarded only so that the following reads line up
            // with their fields.
            reader.ReadInt32();
            label.PropKeyboardLabel.Style = (KeyboardLabelStyle)reader.ReadInt32();
            label.PropKeyboardLabel.ForeColor = reader.ReadColor();
            label.PropKeyboardLabel.BackColor = reader.ReadColor();
            label.PropKeyboardLabel.IsTransparent = reader.ReadBoolean();
            label.PropFont.Align = reader.ReadAlignment();
            label.PropShadow.IsUse = reader.ReadBoolean();
            label.PropShadow.ShadowColor = reader.ReadColor();
            label.PropShadow.Offset_X = reader.ReadInt32();
            label.PropShadow.Offset_Y = reader.ReadInt32();
            // Font name, size and style are read as three separate values and then combined into
            // one Font.
            string fontName = reader.ReadString();
            float fontSize = reader.ReadSingle();
            System.Drawing.FontStyle fontStyle = reader.ReadFontStyle();
            label.PropFont.Font = new System.Drawing.Font(fontName, fontSize, fontStyle);
        }
    }
}
