/*
 * Draws a preview of a recipe table as a grid of 8 columns and 5 rows filled with placeholder
 * texts, sized from the settings held in a Prop_RecipeTableView object. The component also saves
 * and loads those settings. Its public properties forward to the settings object, and the three
 * width setters also push the new widths into the list view part so the preview follows them.
 * Paint lays out the list view and its two scroll bars for the current size, derives the row
 * heights from the font, then draws the grid, whose cells are filled by the CustomCellDraw
 * handler. The component also reports, and searches for, its table variable and group ID.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Resources;
using System.Drawing;
using System.Drawing.Design;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Component.Part;

namespace Vallera.DalmeRio.Component
{
    /// <summary>
    /// In the preview, column 0 shows serial numbers, column 1 shows record titles and columns 2 to
    /// 7 show values. Row 0 is the header.
    /// </summary>
    public class SF_RecipeTableView : SF_Component, IAttributeXml
    {
        //*************************************************************************
        // 元件版本
        //*************************************************************************
        private const int fVERSION = 1000;

        //*************************************************************************
        // 元件屬性常數
        //*************************************************************************
        private SF_ScrollBarPart fvScrollBar;
        private SF_ScrollBarPart fhScrollBar;
        private SF_ListViewPart flistView;
        private Prop_RecipeTableView fProp_RecipeTableView;
        /// <summary>
        /// Row height applied to the grid by the last Paint. It is the larger of the measured font
        /// height plus 4 and the configured RowHeight.
        /// </summary>
        private int fScreenRowHight; //畫面上十字符高度
        /// <summary>
        /// Placeholder labels used by the cell handler. Index 0 prefixes record titles, index 1
        /// fills the value-column headers, and indexes 2 and 3 head the first two columns.
        /// </summary>
        private string[] list_str;

        public SF_RecipeTableView()
        {       
	        fProp_RecipeTableView = new Prop_RecipeTableView();
            list_str=new string[4];
            list_str[0]="Record";
            list_str[1]="Element";
            list_str[2]="NO.";
            list_str[3]="Name";

            fvScrollBar = new SF_ScrollBarPart(this);
            fvScrollBar.ScrollStyle = 1; // 垂直
            fvScrollBar.Value = 0;

            fhScrollBar = new SF_ScrollBarPart(this);
            fhScrollBar.ScrollStyle = 0; // 水平
            // The horizontal maximum starts at the component width. Paint recomputes it from the
            // real column widths.
            fhScrollBar.MaxValue = base.Width;
            fhScrollBar.Value = 0;

            flistView=new SF_ListViewPart(this);
            flistView.VScrollBar=fvScrollBar;
            flistView.HScrollBar=fhScrollBar;
            // Eight columns: serial number, title, then six value columns that share one width.
            // This matches the 2-to-7 loops in ValueWidth and OnLoadFromStream.
            for(int i=0;i<8;i++)
            {
                if(i==0)
                {
                    flistView.AddColumn(fProp_RecipeTableView.ColumnSNWidth);
                }
                else if(i==1)
                {
                    flistView.AddColumn(fProp_RecipeTableView.ColumnTitleWidth);
                }
                else
                {
                    flistView.AddColumn(fProp_RecipeTableView.ColumnValueWidth);
                }
            }
            // Five rows; the first becomes the fixed header row below. Paint resets their heights
            // on every repaint.
            for(int i=0;i<5;i++)
            {
                flistView.AddRow(fProp_RecipeTableView.RowHeight);
            }
            flistView.FixedColumnCount=1;
            flistView.FixedRowCount=1;
            // Cell contents come from listView_CustomCellDraw, which derives each cell's text from
            // its row and column index.
            flistView.CustomCellDraw += new SF_ListViewPart.CustomCellDrawEventHandler(this.listView_CustomCellDraw);
            flistView.ColumnsWidthChange += new SF_ListViewPart.ColumnsWidthChangeEventHandler(this.listView_ColumnsWidthChange);

        }

        public int Version
        {
            get
            {
                return fVERSION;
            }
        }

        public Prop_MultiFont Fonts
        {
            get
            {
                return fProp_RecipeTableView.Fonts;
            }
            set
            {
                fProp_RecipeTableView.Fonts = value;
            }
        }

        public Prop_TextColor TextColors
        {
            get
            {
                return fProp_RecipeTableView.TextColors;
            }
            set
            {
                fProp_RecipeTableView.TextColors = value;
            }
        }

        public Prop_TextColor SelectionColors
        {
            get
            {
                return fProp_RecipeTableView.SelectColors;
            }
            set
            {
                fProp_RecipeTableView.SelectColors = value;
            }
        }        

        public Prop_RecipeDataSource RecipeDataSource
        {
            get
            {
                return fProp_RecipeTableView.RecipeDataSource;
            }
            set
            {
                fProp_RecipeTableView.RecipeDataSource = value;
            }
        }        

        public Guid GroupID
        {
            get
            {
                return fProp_RecipeTableView.GroupID;
            }
            set
            {
                fProp_RecipeTableView.GroupID = value;
            }
        }
        
        public int RowHeight
        {
            get 
            { 
                return fProp_RecipeTableView.RowHeight; 
            }
            set 
            { 
                fProp_RecipeTableView.RowHeight = value;
            }
        }
        
        /// <summary>
        /// Overwritten by every Paint, so a value set here lasts only until the next repaint.
        /// </summary>
        public int ScreenRowHight
        {
            get 
            { 
                return fScreenRowHight; 
            }
            set 
            { 
                fScreenRowHight = value;
            }
        }

        /// <summary>
        /// Width of column 0. The setter also resizes that column in the preview.
        /// </summary>
        public int SerialNumber
        {
            get
            {
                return fProp_RecipeTableView.ColumnSNWidth;
            }
            set
            {
                fProp_RecipeTableView.ColumnSNWidth = value;
                flistView.SetColumnWidth(0, fProp_RecipeTableView.ColumnSNWidth);
            }
        }

        public int TitleWidth
        {
            get
            {
                return fProp_RecipeTableView.ColumnTitleWidth;
            }
            set
            {
                fProp_RecipeTableView.ColumnTitleWidth = value;
                flistView.SetColumnWidth(1, fProp_RecipeTableView.ColumnTitleWidth);
            }
        }

        public int ValueWidth
        {
            get
            {
                return fProp_RecipeTableView.ColumnValueWidth;
            }
            set
            {
                fProp_RecipeTableView.ColumnValueWidth = value;
                // Columns 2 to 7 all take the shared value width.
                for(int i=2;i<8;i++)
                {
                    flistView.SetColumnWidth(i, fProp_RecipeTableView.ColumnValueWidth);
                }
            }
        }
        
        public uint DataFormat
        {
            get
            {
                return fProp_RecipeTableView.DataFormat;
            }
            set
            {
                fProp_RecipeTableView.DataFormat = value;
            }
        }

        /// <summary>
        /// Returns the XML resource embedded in this assembly. GetManifestResourceStream gives null
        /// if no resource has that name.
        /// </summary>
        public Stream GetXml()
        {
            return GetType().Assembly.GetManifestResourceStream(
                        "Vallera.DalmeRio.Component.SF_RecipeTableView.RecipeTableViewXml.xml");
        }

        //CommonMethod
        public override void Dispose()
        {
            base.Dispose();
        }

        public override string GetDefaultName()
        {
            return "RecipeTableView";
        }


        //取得Language
        //為了Draw Paint
        private int GetLanguageIndex()
        {
            // Without a designer host there is no project, so drawing falls back to language index
            // 0.
            if (DesignerHost != null)
            {
                return DesignerHost.Project.LangIndex;
            }
            return 0;
        }


        /// <summary>
        /// Chooses the text, alignment and colours for each cell. In the header row, column 0 shows
        /// "NO.", column 1 shows "Name" and the other columns show "Element". In the other rows,
        /// column 0 shows the row index, column 1 shows "Record n", and value cells show "####"
        /// right-aligned. For example, row 3, column 1 draws "Record 3" left-aligned and shifted 5
        /// pixels right.
        /// </summary>
        private void listView_CustomCellDraw(object sender, CustomCellDrawEventArgs e)
        {
            string cellText="";
            Brush FontBrush;
            int LanguageIndex=  GetLanguageIndex();
            // A clone is taken so that the flag and alignment changes do not alter the shared
            // GenericTypographic instance.
            StringFormat cellFormat = (StringFormat)System.Drawing.StringFormat.GenericTypographic.Clone();
            cellFormat.FormatFlags |= StringFormatFlags.NoWrap;
            cellFormat.LineAlignment = StringAlignment.Center;
            Rectangle rect = e.DrawRectangle;

            if(e.RowIndex==0 && e.ColIndex==0)
            {
                cellText=list_str[2];
                cellFormat.Alignment=StringAlignment.Center;
            }
            else if(e.RowIndex==0 && e.ColIndex==1)
            {
                cellText=list_str[3];
                cellFormat.Alignment=StringAlignment.Center;
            }
            else if(e.RowIndex>0 && e.ColIndex==0)
            {
                cellText=e.RowIndex.ToString();
                cellFormat.Alignment=StringAlignment.Center;
            }
            else if(e.RowIndex==0 && e.ColIndex>1)
            {
                cellText=list_str[1];
                cellFormat.Alignment=StringAlignment.Center;
            }
            else if(e.RowIndex>0 && e.ColIndex==1)
            {
                cellText=list_str[0]+" "+e.RowIndex.ToString();
                cellFormat.Alignment=StringAlignment.Near;
                // Near-aligned text is moved 5 pixels right here, and far-aligned text 5 pixels
                // left below, so both sit inward from the cell edge.
                rect.X+=5;
            }
            else
            {
                cellText="####";
                cellFormat.Alignment=StringAlignment.Far;
                rect.X-=5;
            }
            // The non-fixed cells of row 2 are painted as the selected row in the selection
            // colours. Fixed cells always get black text, and all other cells use the normal text
            // colour.
            if ((e.RowIndex == 2) && (e.IsFixed == false))
            {
                SolidBrush back_brush = new SolidBrush(fProp_RecipeTableView.SelectColors.BackColor);
                FontBrush = new SolidBrush(fProp_RecipeTableView.SelectColors.ForeColor);
                e.Graphics.FillRectangle(back_brush, e.DrawRectangle);
                back_brush.Dispose();
            }
            else if(e.IsFixed ==true)
            {
                FontBrush = new SolidBrush(Color.Black);
            }
            else
            {
                FontBrush = new SolidBrush(fProp_RecipeTableView.TextColors.ForeColor);
            }
            // The font comes from the current language slot, so Fonts must hold an entry at that
            // index.
            e.Graphics.DrawString(cellText, fProp_RecipeTableView.Fonts.Fonts[LanguageIndex], FontBrush, rect, cellFormat);
            FontBrush.Dispose();
        }

        private void listView_ColumnsWidthChange(object sender, int colIndex)
        {
        }

        /// <summary>
        /// Layout runs before drawing. The list view fills the component, each scroll bar is shown
        /// only when the content exceeds the available space, and the row heights are set from the
        /// font. Then the background, grid, scroll bars and borders are drawn, in that order.
        /// </summary>
        public override void Paint(DrawingEventArgs e)
        {
            Graphics g = e.Graphics;
            int LanguageIndex = GetLanguageIndex();


            int TotalWidth=0;
            int TotalHeight=0;
            flistView.Left=0;//繪圖開始值可以用0
            flistView.Top=0;
            flistView.Width=Width;
            flistView.Height=Height;
            TotalWidth=flistView.GetTotalColumnWidth();
            TotalHeight=flistView.GetTotalRowHeight();

            // Both bar thicknesses are forced to 20 on every paint, because the visibility tests
            // below subtract them from the list view's size.
            fhScrollBar.Height=20;//怕出錯在繪圖是強制之為預設值(但指贖不會變更)
            fvScrollBar.Width=20;
            
            //判斷是否需顯示rHScroll
            fhScrollBar.Visible=(TotalWidth>flistView.Width);
            //先將list高度值扣與rH為高
            if(fhScrollBar.Visible==true)
                flistView.Height-=fhScrollBar.Height;
            //判斷是否要顯示vScroll
            fvScrollBar.Visible=(TotalHeight>flistView.Height);
            // Showing the vertical bar narrows the list view, which can make the columns overflow,
            // so the horizontal bar is tested again. Example: a width of 300 with 290 of columns
            // needs no horizontal bar, but once rows overflow the width drops to 280 and the
            // horizontal bar appears.
            if(fvScrollBar.Visible==true)
            {
                flistView.Width-=fvScrollBar.Width;
                //判斷兩個是否可彼此影響(若vH能影響rH之邊界值，不管rH顯示否 重新設定值)
                //兩個Scroll可以互相影響因寬度減小高度也減
                if(fhScrollBar.Visible==false)
                {
                    fhScrollBar.Visible=(TotalWidth>flistView.Width);
                    if(fhScrollBar.Visible==true)
                        flistView.Height-=fhScrollBar.Height;
                }
            }
            
            //下列為各Scroll設定值時僅需考慮 MAXVALUE，DragBarScale
            //若 button visible cannot set value
            
            //如果垂水平誒隱藏不用繪製 否則考慮是否顯示會面間影響
            if(fhScrollBar.Visible == true)
            {
                fhScrollBar.MaxValue = TotalWidth;
                //DragBarSacle 直即百分比直 MAXVALUE價算百分比 順便放值至MaxValue
                if(fhScrollBar.MaxValue>=flistView.Width)
                {
                    // DragBarScale becomes the visible share in percent, and MaxValue becomes the
                    // scrollable overflow plus 2. Example: TotalWidth 500 and a list width of 200
                    // give 100 - 300*100/500 = 40 and MaxValue 500 - 200 + 2 = 302.
                    fhScrollBar.DragBarScale = 100-((fhScrollBar.MaxValue-flistView.Width)*100)/fhScrollBar.MaxValue;
                    fhScrollBar.MaxValue -= flistView.Width;
                    fhScrollBar.MaxValue += 2;
                }
                else
                {
                    fhScrollBar.MaxValue = 0;
                    fhScrollBar.DragBarScale = 100;
                }

                //其實MaxValue更新後Value也需做檢查
                if(fhScrollBar.MaxValue<0)
                {
                    fhScrollBar.MaxValue=0;
                }
                // The current position is clamped so it never exceeds the new maximum.
                if(fhScrollBar.Value>fhScrollBar.MaxValue)
                {
                    fhScrollBar.Value=fhScrollBar.MaxValue;
                }
                //設定rH繪圖做位置及範圍
                fhScrollBar.Left=0;
                // The bar sits directly under the list view and spans its width. A non-positive
                // width hides it again.
                fhScrollBar.Top=flistView.Height;
                fhScrollBar.Width=flistView.Width;
                if(fhScrollBar.Width <= 0)
                {
                    fhScrollBar.Visible = false;
                }
            }
            else
            {
                // A hidden bar is reset to position 0 with a full-size drag bar and no range.
                fhScrollBar.Value = 0;
                fhScrollBar.DragBarScale = 100;
                fhScrollBar.MaxValue = 0;
            }
            //上為橫向

            if(fvScrollBar.Visible == true)
            {
                fvScrollBar.MaxValue = TotalHeight;
                //DragBarSacle 直即百分比直 MAXVALUE價算百分比 順便放值至MaxValue
                if(fvScrollBar.MaxValue>=flistView.Height)
                {
                    // Same calculation as for the horizontal bar. TotalHeight 150 with a list
                    // height of 100 gives 100 - 50*100/150 = 67 and MaxValue 52.
                    fvScrollBar.DragBarScale = 100-((fvScrollBar.MaxValue-flistView.Height)*100)/fvScrollBar.MaxValue;
                    fvScrollBar.MaxValue -= flistView.Height;
                    fvScrollBar.MaxValue += 2;
                }
                else
                {
                    fvScrollBar.MaxValue = 0;
                    fvScrollBar.DragBarScale = 100;
                }

                //其實MaxValue更新後Value也需做檢查
                if(fvScrollBar.MaxValue<0)
                {
                    fvScrollBar.MaxValue=0;
                }
                if(fvScrollBar.Value>fvScrollBar.MaxValue)
                {
                    fvScrollBar.Value=fvScrollBar.MaxValue;
                }
                //松烴棒繪圖做位置及範圍
                fvScrollBar.Left=flistView.Width;
                // The vertical bar sits to the right of the possibly narrowed list view and spans
                // its possibly shortened height.
                fvScrollBar.Top=0;
                fvScrollBar.Height=flistView.Height;
                if(fvScrollBar.Height <= 0)
                {
                    fvScrollBar.Visible = false;
                }
            }
            else
            {
                fvScrollBar.Value = 0;
                fvScrollBar.DragBarScale = 100;
                fvScrollBar.MaxValue = 0;
            }

            //定位容格高度
            StringFormat cellFormat = (StringFormat)System.Drawing.StringFormat.GenericTypographic.Clone();
            cellFormat.FormatFlags |= StringFormatFlags.NoWrap;
            cellFormat.LineAlignment = StringAlignment.Center;
            // The height of a single digit in the current language's font, measured without
            // wrapping, sets the minimum row height.
            SizeF sizeF = e.Graphics.MeasureString("0", fProp_RecipeTableView.Fonts.Fonts[LanguageIndex], Int32.MaxValue , cellFormat);
            // Example: a measured height of 14.6 rounds to 15, giving 19. A configured RowHeight
            // of 25 would then win, and all five rows and fScreenRowHight become 25. A RowHeight
            // of 19 or less leaves every row at 19.
            fScreenRowHight = Convert.ToInt32(sizeF.Height)+4;
            if(fProp_RecipeTableView.RowHeight > fScreenRowHight)
            {
                for(int i = 0; i < 5;i++)
                {
                    flistView.SetRowHeight(i, fProp_RecipeTableView.RowHeight);
                }
                fScreenRowHight=fProp_RecipeTableView.RowHeight;
            }
            else
            {
                for(int i = 0; i < 5;i++)
                {
                    flistView.SetRowHeight(i, fScreenRowHight);
                }
            }

            //設定與繪出table
            flistView.LineColor=Color.Gray;
            // This grey matches the background rectangle filled below, which shows wherever the
            // grid does not cover the component.
            flistView.BackColor=Color.FromArgb(204,204,204);
            flistView.ContentBackColor=fProp_RecipeTableView.TextColors.BackColor;
            flistView.FixedBackColor=Color.LightGray;
            flistView.ShowHoriLine=true;
            flistView.ShowVertLine=true;
            
            Brush back_brush=new SolidBrush(Color.FromArgb(204,204,204));           
            g.FillRectangle(back_brush,0,0,Width,Height);
            back_brush.Dispose();
            
            // The grid is drawn first, then the scroll bars over it, then the outer border and the
            // PropBorder frame last.
            flistView.Paint(g);
            fhScrollBar.Paint(g);
            fvScrollBar.Paint(g);
            
            g.DrawRectangle(Pens.Black,0,0,Width-1,Height-1);    // 邊框
            PropBorder.Paint(g, this, new Point(0, 0));
        }

        /// <summary>
        /// 寫出屬性至資料流
        /// </summary>
        protected override void OnSaveToStream(PersistentWriter writer, ComponentPersistentArgs args)
        {
            // Writes the base data, then the version, then the settings object. OnLoadFromStream
            // reads them back in the same order.
            base.OnSaveToStream(writer, args);

            // 寫出版本
            writer.Write(fVERSION);

            // 寫出自行屬性
            fProp_RecipeTableView.SaveToStream(writer, args);
        }

        /// <summary>
        /// 由資料流讀回屬性
        /// </summary>
        protected override void OnLoadFromStream(PersistentReader reader, ComponentPersistentArgs args)
        {
            base.OnLoadFromStream(reader, args);

            // 讀取版本
            int CompVer = reader.ReadInt32();
            // The version value is read to keep the stream aligned, and all settings then come
            // from the settings object. Because loading bypasses the width setters, the preview's
            // column widths are reapplied below. Row heights are reapplied by the next Paint.
            fProp_RecipeTableView.LoadFromStream(reader, args);
 
            //更新rListView中width值
            flistView.SetColumnWidth(0, fProp_RecipeTableView.ColumnSNWidth);
            flistView.SetColumnWidth(1, fProp_RecipeTableView.ColumnTitleWidth);
            for(int i = 2;i < 8;i++)
            {
                flistView.SetColumnWidth(i, fProp_RecipeTableView.ColumnValueWidth);
            }
        }
       
        /// <summary>
        /// The four text and selection colours are converted to the colour depth given by
        /// ColorType. Fonts and sizes are left unchanged.
        /// </summary>
        protected override void OnDisplayColorDepthChanged()
        {
            base.OnDisplayColorDepthChanged();

            // 改變顏色
            fProp_RecipeTableView.TextColors.BackColor = 
                ImageProcess.ColorConvert(fProp_RecipeTableView.TextColors.BackColor, ColorType);
            fProp_RecipeTableView.TextColors.ForeColor = 
                ImageProcess.ColorConvert(fProp_RecipeTableView.TextColors.ForeColor, ColorType);

            fProp_RecipeTableView.SelectColors.BackColor = 
                ImageProcess.ColorConvert(fProp_RecipeTableView.SelectColors.BackColor, ColorType);
            fProp_RecipeTableView.SelectColors.ForeColor = 
                ImageProcess.ColorConvert(fProp_RecipeTableView.SelectColors.ForeColor, ColorType);
        }
        
        //*************************************************************************
        // 列舉工作項目
        //*************************************************************************
        public override void EnumerateTag(EnumerateTagType type, System.Collections.ArrayList output)
        {
            // TableVarID is reported only when the table comes from a variable (TableType 1).
            // GroupID is reported in every case.
            base.EnumerateTag(type, output);

            if (fProp_RecipeTableView.RecipeDataSource.TableType ==1)
            {
                output.Add(fProp_RecipeTableView.RecipeDataSource.TableVarID);
            }
			output.Add(fProp_RecipeTableView.GroupID);
        }

        /// <summary>
        /// Handles only variable searches. e.Value is compared with the string form of the table
        /// variable GUID and of GroupID, and each match adds a result labelled with resource key
        /// "1" or "2".
        /// </summary>
        public override void Search(SearchArgument e, System.Collections.ArrayList outputList)
        {
            base.Search(e, outputList);
            if (e.Type != SearchType.Variable)
            {
                return;
            }

            IResourceService resourceService =
                (IResourceService)ServiceManager.GetService("ResourceService");

            ResourceManager manager = resourceService.CreateResourceManager("Search.Component.SF_RecipeTableView");
            if ((fProp_RecipeTableView.RecipeDataSource.TableType == 1) &&
				(e.Value ==fProp_RecipeTableView.RecipeDataSource.TableVarID.ToString()))
            {
                outputList.Add(new SearchResultItem(this, Name, "", manager.GetString("1")));
            }
            if (e.Value == fProp_RecipeTableView.GroupID.ToString())
            {
                outputList.Add(new SearchResultItem(this, Name, "", manager.GetString("2")));
            }
            // The resource manager is released before returning. The early return above happens
            // before it is created.
            manager.ReleaseAllResources();
        }

        protected override void OnCreateLanguage(int newIndex, int refIndex, string fontName)
        {
            base.OnCreateLanguage(newIndex, refIndex, fontName);

            // A new language copies the size and style of the reference language's font under the
            // new face name. With a negative reference index, it gets a 12-point font instead.
            if (refIndex >= 0)
            {   // 複製字型格式
                Fonts.Fonts[newIndex] = new Font(fontName, Fonts.Fonts[refIndex].Size, Fonts.Fonts[refIndex].Style);
            }
            else
            {
                Fonts.Fonts[newIndex] = new Font(fontName, 12.0f);
            }
        }
    }
}
