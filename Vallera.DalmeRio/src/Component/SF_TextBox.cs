/*
 * Text box component that keeps four property groups: text box colours and tags, shadow, font, and
 * keyboard. It writes these groups after the base component's data with a version stamp, and reads
 * them back in the same order. Paint fills the background and places a fixed string by hand from
 * its measured size and the font alignment. It then draws an optional shadow copy, the text and
 * the border. The tag members use the text box's Tag and DetonateTag to fill variable lists,
 * search results and the hover hint.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;
namespace Vallera.DalmeRio.Component
{
    public class SF_TextBox : SF_Component, IAttributeXml
    {
        private Prop_TextBox _proptextbox = new Prop_TextBox();
        private Prop_Shadow _propShadow = new Prop_Shadow();
        private Prop_Font _propfont = new Prop_Font();
        private Prop_Keyboard _propKeyboard = new Prop_Keyboard();
        /// <summary>
        /// Beyond the base constructor, only the border style is set here; the four property groups
        /// come from their field initialisers.
        /// </summary>
        public SF_TextBox()
            : base()
        {
            PropBorder.BorderStyle = 2; // sunken
        }

        public Prop_TextBox PropTextBox
        {
            get { return this._proptextbox; }
            set { this._proptextbox = value; }
        }
        public Prop_Shadow PropShadow
        {
            get { return _propShadow; }
            set { _propShadow = value; }
        }
        public Prop_Font PropFont
        {
            get { return _propfont; }
            set { _propfont = value; }
        }

        public Prop_Keyboard PropKeyboard
        {
            get { return _propKeyboard; }
            set { _propKeyboard = value; }
        }
        /// <summary>
        /// Writes the base data first, then the version stamp 2100, then the four groups in a fixed
        /// order that OnLoadFromStream reads back in the same sequence, so a new group belongs at
        /// the end under a higher stamp.
        /// </summary>
        protected override void OnSaveToStream(PersistentWriter writer, ComponentPersistentArgs args)
        {
            base.OnSaveToStream(writer, args);
            writer.Write(2100);
            this._proptextbox.SaveToStream(writer, args);
            _propShadow.SaveToStream(writer, args);
            _propfont.SaveToStream(writer, args);
            _propKeyboard.SaveToStream(writer, args);
        }

        /// <summary>
        /// Mirrors OnSaveToStream. Data stamped below 2100 holds no keyboard block, so that group
        /// is read only for stamps of 2100 or more; otherwise it keeps its defaults.
        /// </summary>
        protected override void OnLoadFromStream(PersistentReader reader, ComponentPersistentArgs args)
        {
            base.OnLoadFromStream(reader, args);
            int version = reader.ReadInt32();
            this._proptextbox.LoadFromStream(reader, args);
            _propShadow.LoadFromStream(reader, args);
            _propfont.LoadFromStream(reader, args);
            if (version >= 2100)
            {
                _propKeyboard.LoadFromStream(reader, args);
            }
        }

        /// <summary>
        /// Maps the font's ContentAlignment to horizontal (Alignment) and vertical (LineAlignment)
        /// settings: Left and Top give Near, Center and Middle give Center, Right and Bottom give
        /// Far. Any other value leaves the format as passed in.
        /// </summary>
        private void ChoiceTextAlign(StringFormat format)
        {

            switch (_propfont.Align)
            {
                case ContentAlignment.TopLeft:
                    format.Alignment = StringAlignment.Near;
                    format.LineAlignment = StringAlignment.Near;
                    break;
                case ContentAlignment.TopCenter:
                    format.Alignment = StringAlignment.Center;
                    format.LineAlignment = StringAlignment.Near;
                    break;
                case ContentAlignment.TopRight:
                    format.Alignment = StringAlignment.Far;
                    format.LineAlignment = StringAlignment.Near;
                    break;
                case ContentAlignment.MiddleLeft:
                    format.Alignment = StringAlignment.Near;
                    format.LineAlignment = StringAlignment.Center;
                    break;
                case ContentAlignment.MiddleCenter:
                    format.Alignment = StringAlignment.Center;
                    format.LineAlignment = StringAlignment.Center;
                    break;
                case ContentAlignment.MiddleRight:
                    format.Alignment = StringAlignment.Far;
                    format.LineAlignment = StringAlignment.Center;
                    break;
                case ContentAlignment.BottomLeft:
                    format.Alignment = StringAlignment.Near;
                    format.LineAlignment = StringAlignment.Far;
                    break;
                case ContentAlignment.BottomCenter:
                    format.Alignment = StringAlignment.Center;
                    format.LineAlignment = StringAlignment.Far;
                    break;
                case ContentAlignment.BottomRight:
                    format.Alignment = StringAlignment.Far;
                    format.LineAlignment = StringAlignment.Far;
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Draws the border through PropBorder.Paint at the given origin.
        /// </summary>
        private void DrawBorder(Graphics g, Point OriginPoint)
        {
            Rectangle rc = new Rectangle(OriginPoint.X, OriginPoint.Y, this.Width, this.Height);
            if (this.PropBorder.BorderStyle != 0)
            {
                rc.Offset(0, 2);
                rc.Height -= 3;
            }
            this.PropBorder.Paint(g, this, OriginPoint);
        }
        public override string GetDefaultName()
        {
            return "TextBox";
        }

        /// <summary>
        /// Paints a preview from a literal string, so it shows layout, font and colours rather than
        /// any bound value.
        /// </summary>
        public override void Paint(DrawingEventArgs e)
        {
            StringFormat format = (StringFormat)StringFormat.GenericTypographic.Clone();
            // NoWrap keeps the string on one line, so the single measured height below matches
            // what is drawn.
            format.FormatFlags |= StringFormatFlags.NoWrap;
            ChoiceTextAlign(format);
            string strText = "****";
            Rectangle RecText = new Rectangle(0, 0, this.Width, this.Height);
            // With BackTransparent set nothing is filled, and whatever lies underneath shows
            // through the box area.
            if (!_proptextbox.ObjectColor.BackTransparent)
            {
                e.Graphics.FillRectangle(new SolidBrush(this._proptextbox.ObjectColor.BackColor), RecText);
            }
            // The string is placed by hand from its measured size. With Width 100 and a measured
            // width of 40.6, Center gives X = 0 + 50 - 20 = 30 and Far gives 100 - 40 = 60, while
            // Near keeps X at 0. The cast comes before the halving, so 40.6 becomes 40 and then
            // 20.
            SizeF size = e.Graphics.MeasureString(strText, _propfont.Font);
            if (format.Alignment == StringAlignment.Center)
            {
                RecText.X = RecText.Left + RecText.Width / 2 - (int)size.Width / 2;
            }
            else if (format.Alignment == StringAlignment.Far)
            {
                RecText.X = RecText.Right - (int)size.Width;
            }
            // The same rule runs vertically with Height and LineAlignment; Near keeps Y at 0.
            if (format.LineAlignment == StringAlignment.Center)
            {
                RecText.Y = RecText.Top + RecText.Height / 2 - (int)size.Height / 2;
            }
            else if (format.LineAlignment == StringAlignment.Far)
            {
                RecText.Y = RecText.Bottom - (int)size.Height;
            }
            // The rectangle shrinks to the measured size plus one pixel, which makes up for the
            // truncated fraction: 40.6 gives 41.
            RecText.Width = (int)size.Width + 1;
            RecText.Height = (int)size.Height + 1;
            // The shadow is drawn first at the same size, moved by Offset_X and Offset_Y, so the
            // main text lands on top of it.
            if (_propShadow.IsUse)
            {
                Rectangle ShadowRec = new Rectangle(RecText.Left + _propShadow.Offset_X, RecText.Top + _propShadow.Offset_Y, RecText.Width, RecText.Height);
                System.Drawing.Brush ShadowBrush = new SolidBrush(_propShadow.ShadowColor);
                e.Graphics.DrawString(strText, _propfont.Font, ShadowBrush, ShadowRec, format);
                ShadowBrush.Dispose();
            }
            System.Drawing.Brush objectBrush = new SolidBrush(_proptextbox.ObjectColor.ForeColor);
            e.Graphics.DrawString(strText, _propfont.Font, objectBrush, RecText, format);
            // The border is drawn last, over the background and the text.
            DrawBorder(e.Graphics, new Point(0, 0));
        }

        /// <summary>
        /// After a colour depth change, the text box fore and back colours and the shadow colour
        /// are converted to the new ColorType; the font group is not touched here.
        /// </summary>
        protected override void OnDisplayColorDepthChanged()
        {
            base.OnDisplayColorDepthChanged();
            this.PropTextBox.ObjectColor.ForeColor = ImageProcess.ColorConvert(this.PropTextBox.ObjectColor.ForeColor, base.ColorType);
            this.PropTextBox.ObjectColor.BackColor = ImageProcess.ColorConvert(this.PropTextBox.ObjectColor.BackColor, base.ColorType);
            this.PropShadow.ShadowColor = ImageProcess.ColorConvert(this.PropShadow.ShadowColor, base.ColorType);
        }
        /// <summary>
        /// GetManifestResourceStream returns null when the name is not in the assembly; the caller
        /// owns the returned stream.
        /// </summary>
        public System.IO.Stream GetXml()
        {
            return this.GetType().Assembly.GetManifestResourceStream("Vallera.DalmeRio.Component.SF_TextBox.TextBoxXml.xml");
        }

        #region Implementation of IComponent

        /// <summary>
        /// Adds the tags this box uses to the base list. For a Write enumeration nothing is added
        /// here. Otherwise Tag is added, and DetonateTag is added only when DetonateType is not
        /// DataChange.
        /// </summary>
        public override void EnumerateTag(EnumerateTagType type,ArrayList output)
        {
            base.EnumerateTag(type, output);
            if (type != EnumerateTagType.Write)
            {
                output.Add(this._proptextbox.Tag.ID);
            }
            if (this._proptextbox.DetonateType != DetonateType.DataChange && type != EnumerateTagType.Write)
            {
                output.Add(this._proptextbox.DetonateTag.ID);
            }
        }
        /// <summary>
        /// Beyond the base search, only Variable searches are handled. Each ID's ToString() must
        /// equal e.Value exactly, and a match on Tag and one on DetonateTag each add their own
        /// result, labelled from resource keys 1 and 2.
        /// </summary>
        public override void Search(SearchArgument e,ArrayList outputList)
        {
            base.Search(e, outputList);
            if (e.Type != SearchType.Variable)
            {
                return;
            }
            IResourceService resSrc = (IResourceService)ServiceManager.GetService("ResourceService");
            ResourceManager resMgr = resSrc.CreateResourceManager("Search.Component.SF_TextBox");
            if (this._proptextbox.Tag.ID.ToString() == e.Value)
            {
                outputList.Add(new SearchResultItem(this, this.Name, "", resMgr.GetString("1") ));
            }
            if (this._proptextbox.DetonateTag.ID.ToString() == e.Value)
            {
                outputList.Add(new SearchResultItem(this, this.Name, "", resMgr.GetString("2")));
            }
            // Released after both checks, since every call creates its own resource manager.
            resMgr.ReleaseAllResources();
        }

        /// <summary>
        /// Builds a two-line hint naming the variable found in the project's VariableManager for
        /// PropTextBox.Tag. Without a designer host the hint is empty; when no variable matches,
        /// both lines keep their labels with no name.
        /// </summary>
        public override string GetHint()
        {
            string hint = "";
            if (base.DesignerHost != null)
            {
                VariableManager varMgr = (VariableManager)base.DesignerHost.Project.GetManager("VariableManager");
                Variable var = varMgr.GetVariable(PropTextBox.Tag.ID);
                if (var != null)
                {
                    hint = "Read: " + var.Name;
                }
                else
                {
                    hint = "Read: ";
                }

                if (var != null)
                {
                    hint += "\r\nWrite: " + var.Name;
                }
                else
                {
                    hint += "\r\nWrite: ";
                }
            }
            return hint;
        }
        
        #endregion
    }
}
