/*
 * Displays a recipe value on screen with a fixed placeholder. The component stores a style, recipe
 * data source, per-language fonts, colours, shadow, read-only flag and keyboard settings. Saving
 * writes these after the base data under a version tag of 2100, and loading reads older layouts
 * back. Paint positions the placeholder by hand in the font for the project's language.
 * EnumerateTag and Search report the recipe's variable IDs when the table or record type is 1.
 */
using System;
using System.Collections;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.IO;
using System.Resources;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Property;

namespace Vallera.DalmeRio.Component
{
	public class SF_RecipeTextBox : SF_Component, IAttributeXml
	{
		public SF_RecipeTextBox()
		{
		}

		#region 屬性
        RecipeTextBoxStyle _propStyle = RecipeTextBoxStyle.TableName;
        public RecipeTextBoxStyle PropStyle
        {
            get { return _propStyle; }
            set { _propStyle = value; }
        }

		Prop_RecipeDataSource _propRecipe = new Prop_RecipeDataSource();
		public Prop_RecipeDataSource PropRecipe
		{
			get { return _propRecipe; }
			set { _propRecipe = value; }
		}

		Vallera.DalmeRio.Property.Prop_TextColor _propTextColor = new Vallera.DalmeRio.Property.Prop_TextColor();
		public Prop_TextColor PropTextColor
		{
			get	{	return _propTextColor; }
			set	{	_propTextColor = value;	}
		}

		Vallera.DalmeRio.Property.Prop_MultiFont _propFonts = new Vallera.DalmeRio.Property.Prop_MultiFont();
		public Prop_MultiFont PropFonts
		{
			get	{	return _propFonts; }
			set	{	_propFonts = value;	}
		}

		Prop_Shadow _propShadow = new Prop_Shadow();
		public Prop_Shadow PropShadow
		{
			get	{	return _propShadow; }
			set	{	_propShadow = value; }
		}

		bool _propReadOnly;
		public bool PropReadOnly
		{
			get {	return _propReadOnly;	}
			set	{	_propReadOnly = value;	}
		}
		
		Prop_Keyboard _propKeyboard = new Prop_Keyboard();
		public Prop_Keyboard PropKeyboard
		{
			get { return _propKeyboard; }
			set { _propKeyboard = value; }
		}
		#endregion

		/// <summary>
		/// Index into PropFonts.Fonts; 0 when there is no designer host.
		/// </summary>
		private int GetLanguageIndex()
		{
			if (DesignerHost != null)
			{
				return DesignerHost.Project.LangIndex;
			}
			return 0;
		}

		/// <summary>
		/// The only text ever painted.
		/// </summary>
		string _text = "****";

		public override string GetDefaultName()
		{
            return "RecipeTextBox";
		}

		protected override void OnSaveToStream(PersistentWriter writer, ComponentPersistentArgs args)
		{
			base.OnSaveToStream (writer, args);
			// The version comes first. The field order after it must match OnLoadFromStream
			// exactly.
			writer.Write(2100);
            writer.Write((int)_propStyle);

			writer.Write(_propReadOnly);
			_propRecipe.SaveToStream(writer, args);
			_propShadow.SaveToStream(writer, args);
			_propFonts.SaveToStream(writer, args);
			_propTextColor.SaveToStream(writer, args);
			_propKeyboard.SaveToStream(writer, args);
		}

		protected override void OnLoadFromStream(PersistentReader reader, ComponentPersistentArgs args)
		{
			base.OnLoadFromStream (reader, args);
			int version = reader.ReadInt32();
            // Style is read at every version.
            _propStyle = (RecipeTextBoxStyle)reader.ReadInt32();

			_propReadOnly = reader.ReadBoolean();
			_propRecipe.LoadFromStream(reader, args);
			_propShadow.LoadFromStream(reader, args);
			// Files at version 2000 or below hold a single Prop_Font, which is converted into the
			// multi-font property.
			if (version <= 2000)
			{
				Prop_Font prop = new Prop_Font();
				prop.LoadFromStream(reader, args);
				_propFonts.FromPropFont(prop);
			}
			else
			{
				_propFonts.LoadFromStream(reader, args);
			}
			_propTextColor.LoadFromStream(reader, args);

			// Only 2100 and later store keyboard settings; older files keep the field's default
			// Prop_Keyboard.
			if (version >= 2100)
			{
				_propKeyboard.LoadFromStream(reader,args);
			}			
		}
		
		public override void Paint(DrawingEventArgs e)
		{
			int langIndex = this.GetLanguageIndex();

			// Cloned so the shared GenericTypographic instance is not altered; NoWrap keeps the
			// text on one line.
			StringFormat sf = (StringFormat)StringFormat.GenericTypographic.Clone();
			sf.FormatFlags |= StringFormatFlags.NoWrap;
			_propFonts.AlignToStringFormat(sf);					

			Rectangle rect = new Rectangle(0, 0, this.Width, this.Height);
			if (!_propTextColor.BackTransparent)
			{
				e.Graphics.FillRectangle(new SolidBrush(_propTextColor.BackColor), rect);
			}

			// Position comes from the measured size. For a box 100 wide and text 40 wide, Center
			// gives X = 0 + 50 - 20 = 30 and Far gives 100 - 40 = 60.
			SizeF sz = e.Graphics.MeasureString(_text, _propFonts.Fonts[langIndex]);
			if (sf.Alignment == StringAlignment.Center)
			{
				rect.X = rect.Left + rect.Width / 2 - (int)sz.Width / 2;
			}
			else if (sf.Alignment == StringAlignment.Far)
			{
				rect.X = rect.Right - (int)sz.Width;
			}
			
			if (sf.LineAlignment == StringAlignment.Center)
			{
				rect.Y = rect.Top + rect.Height / 2 - (int)sz.Height / 2;
			}
			else if (sf.LineAlignment == StringAlignment.Far)
			{
				rect.Y = rect.Bottom - (int)sz.Height;
			}
			// The box shrinks to the measured text plus one pixel.
			rect.Width = (int)sz.Width + 1;
			rect.Height = (int)sz.Height + 1;

			if (_propShadow.IsUse)
			{
				// The shadow is drawn first so the foreground text covers it.
				Rectangle r2 = new Rectangle(rect.Left + _propShadow.Offset_X, rect.Top + _propShadow.Offset_Y, rect.Width, rect.Height);
				SolidBrush brush = new SolidBrush(_propShadow.ShadowColor);
				e.Graphics.DrawString(_text, _propFonts.Fonts[langIndex], brush, r2, sf);
				brush.Dispose();
			}
				
			SolidBrush sb = new SolidBrush(_propTextColor.ForeColor);
			e.Graphics.DrawString(_text, _propFonts.Fonts[langIndex], sb, rect, sf);
			// The border goes on last, over the text.
			this.PropBorder.Paint(e.Graphics, this, new Point(0, 0));
		}
		
		public override void EnumerateTag(EnumerateTagType type, ArrayList output)
		{
			base.EnumerateTag (type, output);
			if(_propRecipe.TableType == 1)
			{
				// Adds the variable ID only when the type is 1.
				output.Add(_propRecipe.TableVarID);
			}
			if(_propRecipe.RecordType == 1)
			{
				output.Add(_propRecipe.RecordVarID);
			}
		}

		public override void Search(SearchArgument e, ArrayList outputList)
		{
			base.Search (e, outputList);
			if (e.Type != SearchType.Variable)
			{
				return;
			}

			Vallera.DalmeRio.Service.IResourceService resMgr = (Vallera.DalmeRio.Service.IResourceService)Vallera.DalmeRio.Service.ServiceManager.GetService("ResourceService");
			// Result labels come from resource keys "1" and "2".
			ResourceManager rm = resMgr.CreateResourceManager("Search.Component.SF_RecipeNumeric");
			
			// IDs are compared as strings against the search value.
			if (_propRecipe.TableType == 1 && _propRecipe.TableVarID.ToString() == e.Value)
			{
                outputList.Add(new SearchResultItem(this, this.Name, "", rm.GetString("1")));
			}

			if (_propRecipe.RecordType == 1 && _propRecipe.RecordVarID.ToString() == e.Value)
			{
                outputList.Add(new SearchResultItem(this, this.Name, "", rm.GetString("2")));
			}
		}
		
		protected override void OnDisplayColorDepthChanged()
		{
			base.OnDisplayColorDepthChanged();
			// Both colours are remapped to the current colour type.
			_propTextColor.ForeColor = ImageProcess.ColorConvert(_propTextColor.ForeColor, ColorType);
			_propTextColor.BackColor = ImageProcess.ColorConvert(_propTextColor.BackColor, ColorType);
		}

		protected override void OnCreateLanguage(int newIndex, int refIndex, string fontName)
		{
			base.OnCreateLanguage(newIndex, refIndex, fontName);
			// A new language copies size and style from the reference language under the given
			// font name. A negative refIndex gives size 12.
			if (refIndex >= 0)
			{
				this.PropFonts.Fonts[newIndex] = new Font(fontName, PropFonts.Fonts[refIndex].Size, PropFonts.Fonts[refIndex].Style);
			}
			else
			{
				this.PropFonts.Fonts[newIndex] = new Font(fontName, 12);
			}
		}
		public Stream GetXml()
		{		
			return this.GetType().Assembly.GetManifestResourceStream("Vallera.DalmeRio.Component.SF_RecipeTextBox.RecipeTextBoxXml.xml");
		}
	}
}
