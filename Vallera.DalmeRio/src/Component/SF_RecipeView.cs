/*
 * Recipe view component for the designer: a two-column grid, drawn through the SF_ListView base,
 * that previews a recipe's element names and values. Paint measures the current language's font to
 * derive a row height and stores it in the recipe-view properties. From that height and the
 * component's height it builds the grid's rows and column descriptions via GetColumnInformation.
 * The recipe-view, data-source and keyboard property objects are persisted after the base data,
 * behind a design version number. The data source's variable IDs are reported to tag enumeration
 * and to variable search.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid;
using DevExpress.Utils;
using DevExpress.Data;


using Vallera.DalmeRio.Design;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Project;

namespace Vallera.DalmeRio.Component
{
	/// <summary>
	/// SF_RecipeView 的摘要描述。
	/// </summary>
	public class SF_RecipeView : SF_ListView , IAttributeXml
	{
        /// <summary>
        /// Holds the column widths, the text and selection colors, and the row height that Paint
        /// computes and GetColumnInformation reads.
        /// </summary>
        private Prop_RecipeView _proprecipeview;
        private Prop_RecipeDataSource _propRecipeDataSource;
        private Prop_Keyboard _propKeyboard;

        private bool _readonly;

		public SF_RecipeView()
		{
            _proprecipeview = new Prop_RecipeView();
            _propRecipeDataSource = new Prop_RecipeDataSource();
            _propKeyboard = new Prop_Keyboard();
		}

        [Browsable(false)]
        public Prop_RecipeView PropRecipeView
        {
            get{return _proprecipeview;}
            set{_proprecipeview = value;}
        }

		/// <summary>
		/// Gets/Sets the datasource properness
		/// </summary>
        [Browsable(false)]
        public Prop_RecipeDataSource PropRecipeDataSource
		{
            get{return _propRecipeDataSource;}
            set{_propRecipeDataSource = value;}
		}

		[Browsable(false)]
		public bool IsReadOnly
		{
			get{return _readonly;}
			set{_readonly = value;}
		}

        [Browsable(false)]
        public Prop_Keyboard PropKeyboard
        {
            get{return _propKeyboard;}
            set{_propKeyboard = value;}
        }

        protected override void OnSaveToStream(PersistentWriter writer, ComponentPersistentArgs args)
		{
			base.OnSaveToStream(writer, args);

			// Version 2100 marks the layout that includes the keyboard block; the write order here
			// must match the read order in OnLoadFromStream.
			writer.Write(2100);
			writer.Write(_readonly);

            this._proprecipeview.SaveToStream(writer, args);
            this._propRecipeDataSource.SaveToStream(writer, args);
            this._propKeyboard.SaveToStream(writer, args);
		}

        protected override void OnLoadFromStream(PersistentReader reader, ComponentPersistentArgs args)
		{
			base.OnLoadFromStream(reader, args);

            // Streams saved before version 2100 end after the data-source block, so for them the
            // keyboard properties keep their constructor values.
            int nDesignVersion = reader.ReadInt32();
            _readonly = reader.ReadBoolean();

            this._proprecipeview.LoadFromStream(reader, args);
            this._propRecipeDataSource.LoadFromStream(reader, args);

            if (nDesignVersion >= 2100)
            {
                this._propKeyboard.LoadFromStream(reader, args);
            }
		}

        /// <summary>
        /// 取得顯示資料欄訊息
        /// </summary>
        /// <param name="RowHeigth">列高</param>
        /// <returns>欄訊息</returns>
        private Prop_ColumnData[] GetColumnInformation(int RowHeigth)
        {
            Prop_ColumnData[] ColumnInformation = new Prop_ColumnData[2];

            // One header row plus one entry per whole row that fits, by integer division: Height
            // 100 with RowHeigth 20 gives 6 entries, with index 0 as the header.
            int nElementCount = System.Convert.ToInt32(this.Height / RowHeigth) + 1;

            // Only a negative height reaches this return; the array then holds two null entries,
            // which the width sum in Paint skips.
            if (nElementCount <= 0)
                return ColumnInformation;

            // Column 0 lists the element names: a centred grey header "Element", then left-aligned
            // grey cells "Element1", "Element2" and so on.
            Prop_ColumnData Data = new Prop_ColumnData();
            Data.Width = this._proprecipeview.ColumnTitleWidth;
            Data.GridTextAlign = new ContentAlignment[nElementCount];
            Data.GridTextAlign[0] = ContentAlignment.MiddleCenter;
            Data.Name = new string[nElementCount];
            Data.Name[0] = "Element";
            Data.TextColor = new Prop_Text[nElementCount];
            Prop_Text Text = new Prop_Text();
            Text.ForeColor = this._proprecipeview.TextColor.ForeColor;
            Text.BackColor = Color.FromArgb(204, 204, 204);
            Data.TextColor[0] = Text;
            for (int i = 1; i < nElementCount; i++)
            {
                Data.GridTextAlign[i] = ContentAlignment.MiddleLeft;
                Data.Name[i] = "Element" + Convert.ToString(i);
                Text = new Prop_Text();
                Text.ForeColor = this._proprecipeview.TextColor.ForeColor;
                Text.BackColor = Color.FromArgb(204, 204, 204);
                Data.TextColor[i] = Text;
            }

            ColumnInformation[0] = Data;

            // Column 1 shows the values: a centred grey header "Value", then right-aligned cells
            // numbered 1, 2, and so on, in the recipe text colors.
            Data = new Prop_ColumnData();
            Data.Width = this._proprecipeview.ColumnValueWidth;
            Data.GridTextAlign = new ContentAlignment[nElementCount];
            Data.GridTextAlign[0] = ContentAlignment.MiddleCenter;
            Data.Name = new string[nElementCount];
            Data.Name[0] = "Value";
            Data.TextColor = new Prop_Text[nElementCount];
            Text = new Prop_Text();
            Text.ForeColor = this._proprecipeview.TextColor.ForeColor;
            Text.BackColor = Color.FromArgb(204, 204, 204);
            Data.TextColor[0] = Text;
            for (int i = 1; i < nElementCount; i++)
            {
                Data.GridTextAlign[i] = ContentAlignment.MiddleRight;
                Data.Name[i] = Convert.ToString(i);
                Text = new Prop_Text();
                // Row 3 is painted with the selection colors so the preview shows what a selected
                // row looks like; with fewer than 4 entries, no row gets them.
                if (i == 3)
                {
                    Text.BackColor = this._proprecipeview.SelectColor.BackColor;
                    Text.ForeColor = this._proprecipeview.SelectColor.ForeColor;
                }
                else
                {
                    Text.BackColor = this._proprecipeview.TextColor.BackColor;
                    Text.ForeColor = this._proprecipeview.TextColor.ForeColor;
                }
                Data.TextColor[i] = Text;
            }
            ColumnInformation[1] = Data;

            return ColumnInformation;
        }

        public override string GetDefaultName()
        {
            return "RecipeRecordView";
        }

        private int GetLanguageIndex()
        {
            // Outside a designer host, the font at index 0 is used.
            if (this.DesignerHost != null)
                return this.DesignerHost.Project.LangIndex;
            return 0;
        }

        public override void Paint(DrawingEventArgs e)
        {
            Graphics g = e.Graphics;

            int nLanuage = GetLanguageIndex();
            StringFormat format = (StringFormat)StringFormat.GenericTypographic.Clone();
            format.FormatFlags |= StringFormatFlags.NoWrap;

            // Height of a single digit in the current language's font, measured without wrapping;
            // Convert.ToInt32 rounds it, so a 15.6 height gives a row height of 16 + 4 = 20.
            SizeF size = g.MeasureString("0", this.PropFonts.Fonts[nLanuage], int.MaxValue, format);
            this._proprecipeview.RowHeigth = System.Convert.ToInt32(size.Height) + 4;

            // This is the same count GetColumnInformation derives, so the view's row count and
            // each column's cell arrays agree.
            this.PropView.RowCount = this.Height / this._proprecipeview.RowHeigth + 1;
            this.PropView.ObjectBottomColor = Color.FromArgb(204, 204, 204);
            this.PropView.IsDrawLevelLine = true;
            this.PropView.IsDrawVerticalLine = true;

            // Row 0 and column 0 are the fixed header cells.
            this.PropView.SolidColumn = new int[]{ 0 };
            this.PropView.SolidRow = new int[]{ 0 };
            this.PropView.ColumnInformation = GetColumnInformation(this._proprecipeview.RowHeigth);

            int nWidth = 0;

            foreach (Prop_ColumnData data in this.PropView.ColumnInformation)
            {
                if (data != null)
                    nWidth += data.Width;
            }
            nWidth += 3;

            // The vertical scroll bar is always shown; the horizontal one appears only when the
            // column widths plus 3 reach the space left beside the vertical bar. With widths 80
            // and 60 (143 in total), a 200-wide view and a 20-wide bar, 143 < 180, so it stays
            // hidden.
            if (nWidth < this.Width - ScrollBarWidth)
            {
                this.PropView.IsShowHScrollBar = false;
                this.PropView.IsShowVScrollBar = true;
            }
            else
            {
                this.PropView.IsShowHScrollBar = true;
                this.PropView.IsShowVScrollBar = true;
            }

            // The border is drawn after the base grid so it lies on top.
            base.Paint(e);
            this.PropBorder.Paint(g, this, new Point(0,0));
        }
  
        protected override void OnDisplayColorDepthChanged()
        {
            base.OnDisplayColorDepthChanged();
            // After the base conversion, the four recipe colors are mapped to the current
            // ColorType so the preview matches the display depth.
            this._proprecipeview.TextColor.BackColor = 
                ImageProcess.ColorConvert(this._proprecipeview.TextColor.BackColor, this.ColorType);
            this._proprecipeview.TextColor.ForeColor =
                ImageProcess.ColorConvert(this._proprecipeview.TextColor.ForeColor, this.ColorType);
            this._proprecipeview.SelectColor.BackColor =
                ImageProcess.ColorConvert(this._proprecipeview.SelectColor.BackColor, this.ColorType);
            this._proprecipeview.SelectColor.ForeColor =
                ImageProcess.ColorConvert(this._proprecipeview.SelectColor.ForeColor, this.ColorType);
        }

        public override void EnumerateTag(EnumerateTagType type, System.Collections.ArrayList output)
        {
            base.EnumerateTag (type, output);

            // Variable IDs are reported only when the matching type field is 1; any other type
            // adds nothing.
            if (_propRecipeDataSource.TableType == 1)
                output.Add(this._propRecipeDataSource.TableVarID);

            if (_propRecipeDataSource.ElementType == 1)
                output.Add(this._propRecipeDataSource.ElementVarID);
        }

        public override void Search(SearchArgument e, System.Collections.ArrayList outputList)
        {
            base.Search(e, outputList);

            // Only variable searches are handled here; e.Value is compared with each ID's string
            // form, so "12" matches ID 12.
            if(e.Type!=SearchType.Variable)
                return;

            IResourceService rService = (IResourceService)DalmeRio.Service.ServiceManager.GetService("ResourceService");
            System.Resources.ResourceManager res_mgr = rService.CreateResourceManager("Search.Component.SF_RecipeView");

            //表格
            if(this._propRecipeDataSource.TableType == 1 && e.Value == this._propRecipeDataSource.TableVarID.ToString())
            {
                // Result labels are the localized strings keyed "1" and "2" in this component's
                // search resource.
                outputList.Add(new SearchResultItem(this,this.Name,"",res_mgr.GetString("1")));
            }

            //變數
            if(this._propRecipeDataSource.ElementType == 1 && e.Value == this._propRecipeDataSource.ElementVarID.ToString())
            {
                outputList.Add(new SearchResultItem(this,this.Name,"",res_mgr.GetString("2")));
            }

            // Releases the resource manager created for this search.
            res_mgr.ReleaseAllResources();	
        }

        protected override void OnCreateLanguage(int newIndex, int refIndex, string fontName)
		{
			base.OnCreateLanguage(newIndex, refIndex,fontName);
			
			// A new language copies size and style from the reference language's font under the
			// new font name; without a reference (a negative refIndex), it gets size 12 with the
			// default style.
			if (refIndex >= 0)
				this.PropFonts.Fonts[newIndex] = new Font(fontName, this.PropFonts.Fonts[refIndex].Size, this.PropFonts.Fonts[refIndex].Style);
			else
				this.PropFonts.Fonts[newIndex] = new Font(fontName, 12);
        }

		public Stream GetXml()
		{
			// Returns the attribute XML embedded in this assembly as a raw stream for
			// IAttributeXml callers.
			return this.GetType().Assembly.GetManifestResourceStream("Vallera.DalmeRio.Component.SF_RecipeView.RecipeViewXml.xml");
		}
	}
}
