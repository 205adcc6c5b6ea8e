/*
 * Defines a persistent numeric-value settings object and a bar-graph designer component.
 * Prop_Value and SF_BarGraph each save a constant version followed by their fields, and load them
 * back in the same order; nested settings go through their own SaveToStream and LoadFromStream.
 * Paint splits the component's box into two halves along the configured direction and fills one
 * with the non-display brush and the other with the display brush. It can also draw a target line,
 * then finishes with the border. The remaining members report the read tag and range variables to
 * tag enumeration, search and hover hints, and re-map stored colors when the display color depth
 * changes.
 */
namespace Vallera.DalmeRio.Component
{
	using System;
	using System.Reflection;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing;
	using Vallera.DalmeRio;
	using Vallera.DalmeRio.Service;
	using Vallera.DalmeRio.Property;
	using Vallera.DalmeRio.Component;
	using Vallera.DalmeRio.Project.F7000;

	/// <summary>
	/// Public fields are read and written directly by the two stream methods, so a field added here
	/// keeps its initializer value after a load unless both methods are extended at the same
	/// position.
	/// </summary>
	[Serializable]
	public class Prop_Value : IPersistentObject
	{
        public Prop_Value()
        {

        }

        /// <summary>
        /// 設置輸出值的最大值
        /// </summary>
        public decimal MaxValue = 10;
        public decimal MinValue = 0;
        public Int32 FigureLength = 2;
        public int DotPosition = 0;
        public bool IsReverse = false;
        public Prop_Text ValueText = new Prop_Text();
        public bool IsShow = true;
        public Prop_Font ValueFont = new Vallera.DalmeRio.Property.Prop_Font();

        /// <summary>
        /// Reads in exactly the order SaveToStream writes: the version, two decimals, two ints, two
        /// booleans, then the nested text and font records. A mismatch misaligns every later read,
        /// including whatever record follows in the stream.
        /// </summary>
        public void LoadFromStream(PersistentReader reader, Vallera.DalmeRio.PersistentArgs args)
        {
            int version = reader.ReadInt32();
            MaxValue = reader.ReadDecimal();
            MinValue = reader.ReadDecimal();
            FigureLength = reader.ReadInt32();
            DotPosition = reader.ReadInt32();
            IsReverse = reader.ReadBoolean();
            IsShow = reader.ReadBoolean();
            // ValueText and ValueFont are filled in place rather than replaced, so the instances
            // from the field initializers must still be there.
            ValueText.LoadFromStream(reader, args);
            ValueFont.LoadFromStream(reader, args);
        }

        public void SaveToStream(PersistentWriter writer, Vallera.DalmeRio.PersistentArgs args)
        {
            // The constant 2000 is the record version that LoadFromStream reads back first.
            writer.Write(2000);
            writer.Write(MaxValue);
            writer.Write(MinValue);
            writer.Write(FigureLength);
            writer.Write(DotPosition);
            writer.Write(IsReverse);
            writer.Write(IsShow);
            ValueText.SaveToStream(writer, args);
            ValueFont.SaveToStream(writer, args);
        }
	}

    /// <summary>
    /// Bar-graph component whose settings live in property objects, each created in the constructor
    /// and persisted as a nested record; the read tag is persisted by its Guid only.
    /// </summary>
    public class SF_BarGraph : SF_Component,IAttributeXml
    {
        private const int VERSION = 1000;

        private Vallera.DalmeRio.Property.Prop_Tag _propReadTag; //輸入的數值的tagid
        private Vallera.DalmeRio.Property.Prop_Pen _propPen; //圖表線條
        private Vallera.DalmeRio.Property.Prop_Brush _propFillBrush; //顯示數值的區域格式設置
        private Vallera.DalmeRio.Property.Prop_Brush _propNotFillBrush; //非顯示數值區域格式設置
        private Prop_BarGraph _propBarGraph;
        private Prop_NumericRange _normalNumberRange; //一般情況下的數值顯示範圍
        private Prop_NumericRange _alarumNumberRange; //警報時的數值顯示範圍
        private Vallera.DalmeRio.Property.Prop_Brush _propLowguardBrush; //數值低於設置的監控值時顯示的格式設置
        private Vallera.DalmeRio.Property.Prop_Brush _propOverguardBrush; //數值高於設置的監控值時顯示的格式設置

        /// <summary>
        /// These four brush fields are recreated inside the Paint branch that uses them and
        /// disposed before that branch ends, so they carry no state between calls.
        /// </summary>
        private System.Drawing.SolidBrush _Sb; //純色格式設置
        private System.Drawing.Drawing2D.HatchBrush _Hb; //花樣式格式設置
        private System.Drawing.SolidBrush _NotSb; //非顯示區域的純色格式設置
        private System.Drawing.Drawing2D.HatchBrush _NotHb;//非顯示區域的花樣式格式設置
        private System.Drawing.StringFormat _sf = new System.Drawing.StringFormat();

        /// <summary>
        /// Every property object is created before the default lines below, because those lines
        /// dereference them. A new component starts with a transparent non-display area, border
        /// style 1, upward direction and a normal range of 0 to 100.
        /// </summary>
        public SF_BarGraph()
        {
            _propReadTag = new Vallera.DalmeRio.Property.Prop_Tag(Vallera.DalmeRio.Property.SupportDataTypes.All);
            _propPen = new Vallera.DalmeRio.Property.Prop_Pen();
            _propFillBrush = new Vallera.DalmeRio.Property.Prop_Brush();
            _propNotFillBrush = new Vallera.DalmeRio.Property.Prop_Brush();
            _propBarGraph = new Prop_BarGraph();
            _normalNumberRange = new Prop_NumericRange();
            _alarumNumberRange = new Prop_NumericRange();
            _propOverguardBrush = new Vallera.DalmeRio.Property.Prop_Brush();
            _propLowguardBrush = new Vallera.DalmeRio.Property.Prop_Brush();
            this.PropNotFillBrush.FillStyle = 0;
            this.PropBorder.BorderStyle = 1;
            _propBarGraph.BarGraphDirec = Vallera.DalmeRio.Property.Directions.Up;
            _normalNumberRange.Max_Constant = 100;
            _normalNumberRange.Min_Constant = 0;
        }

        /// <summary>
        /// Setters replace the whole property object; the stream methods, Paint and the tag members
        /// dereference these fields directly, so assigning null fails at the next such call.
        /// </summary>
        public Vallera.DalmeRio.Property.Prop_Tag PropReadTag { get { return _propReadTag; } set { _propReadTag = value; } }
        public Vallera.DalmeRio.Property.Prop_Pen PropPen { get { return _propPen; } set { _propPen = value; } }
        public Vallera.DalmeRio.Property.Prop_Brush PropFillBrush { get { return _propFillBrush; } set { _propFillBrush = value; } }
        public Vallera.DalmeRio.Property.Prop_Brush PropNotFillBrush { get { return _propNotFillBrush; } set { _propNotFillBrush = value; } }
        public Prop_BarGraph PropBarGraph { get { return _propBarGraph; } set { _propBarGraph = value; } }
        public Prop_NumericRange NormalnNmberRange { get { return _normalNumberRange; } set { _normalNumberRange = value; } }
        public Prop_NumericRange AlarumNumberRange { get { return _alarumNumberRange; } set { _alarumNumberRange = value; } }
        public Vallera.DalmeRio.Property.Prop_Brush PropLowguardBrush { get { return _propLowguardBrush; } set { _propLowguardBrush = value; } }
        public Vallera.DalmeRio.Property.Prop_Brush PropOverguardBrush { get { return _propOverguardBrush; } set { _propOverguardBrush = value; } }


        /// <summary>
        /// Writes the base record first, then version 2000, the read tag's Guid and the eight
        /// property records. OnLoadFromStream mirrors this order, so reordering either side breaks
        /// loading of saved data.
        /// </summary>
        protected override void OnSaveToStream(Vallera.DalmeRio.PersistentWriter writer, ComponentPersistentArgs args)
        {
            base.OnSaveToStream(writer, args);
            writer.Write(2000);
            writer.Write(_propReadTag.ID);
            _propPen.SaveToStream(writer, args);
            _propFillBrush.SaveToStream(writer, args);
            _propNotFillBrush.SaveToStream(writer, args);
            _propBarGraph.SaveToStream(writer, args);
            _normalNumberRange.SaveToStream(writer, args);
            _alarumNumberRange.SaveToStream(writer, args);
            _propLowguardBrush.SaveToStream(writer, args);
            _propOverguardBrush.SaveToStream(writer, args);
        }


        /// <summary>
        /// Mirrors OnSaveToStream field by field after the base record. Each property object is
        /// filled in place, so one replaced with null through its setter fails here.
        /// </summary>
        protected override void OnLoadFromStream(Vallera.DalmeRio.PersistentReader reader, ComponentPersistentArgs args)
        {
            base.OnLoadFromStream(reader, args);
            int version = reader.ReadInt32();
            // Only the Guid is restored; the tag's supported data types remain the ones given in
            // the constructor.
            _propReadTag.ID = reader.ReadGuid();
            _propPen.LoadFromStream(reader, args);
            _propFillBrush.LoadFromStream(reader, args);
            _propNotFillBrush.LoadFromStream(reader, args);
            _propBarGraph.LoadFromStream(reader, args);
            _normalNumberRange.LoadFromStream(reader, args);
            _alarumNumberRange.LoadFromStream(reader, args);
            _propLowguardBrush.LoadFromStream(reader, args);
            _propOverguardBrush.LoadFromStream(reader, args);
        }

        public override string GetDefaultName()
        {
            return "BarGraph";
        }

        /// <summary>
        /// Draws three layers at the component's local origin: the non-display half, then the
        /// display half with its optional target line, then the border from PropBorder. Fill style
        /// 0 paints with a transparent solid brush, and style 1 with a solid brush of the fore
        /// color. Style 2 or higher uses a hatch brush whose style is the fill style minus 2.
        /// Negative styles land in the default branch and paint nothing for that half.
        /// </summary>
        public override void Paint(DrawingEventArgs e)
        {

            System.Drawing.Graphics g = e.Graphics;
            // All rectangles and lines are measured from tp at (0, 0), the same origin later
            // passed to PropBorder.Paint.
            System.Drawing.Point tp = new System.Drawing.Point(0, 0);

            // Colors go through ColorConvert with the current ColorType on every paint, so drawing
            // follows the component's color type even if the stored values were not converted.
            System.Drawing.Color forecolor = ImageProcess.ColorConvert(this.PropFillBrush.ForeColor, this.ColorType);
            System.Drawing.Color backcolor = ImageProcess.ColorConvert(this.PropFillBrush.BackColor, this.ColorType);
            System.Drawing.Color notforecolor = ImageProcess.ColorConvert(this.PropNotFillBrush.ForeColor, this.ColorType);
            System.Drawing.Color notbackcolor = ImageProcess.ColorConvert(this.PropNotFillBrush.BackColor, this.ColorType);
            System.Drawing.Color pencolor = ImageProcess.ColorConvert(this.PropPen.ForeColor, this.ColorType);
            // The pen starts with the configured color and width; style Nothing swaps in a
            // transparent pen, Solid rebuilds the same pen, and any other style keeps this first
            // one.
            System.Drawing.Pen pen = new System.Drawing.Pen(pencolor, (float)this.PropPen.Width);
            switch (this.PropPen.Style)
            {
                case PenStyle.Nothing:
                    pen = new System.Drawing.Pen(Color.Transparent, (float)this.PropPen.Width);
                    break;
                case PenStyle.Solid:
                    pen = new System.Drawing.Pen(pencolor, (float)this.PropPen.Width);
                    break;
            }


            //繪畫非顯示區域

            int notFillStyle = this.PropNotFillBrush.FillStyle;
            // The non-display half depends on direction: Up takes the top half, Down the left,
            // Left the right and Right the bottom. With Width 100 and Height 60, Up fills (0, 0,
            // 100, 30) and Left fills (50, 0, 50, 60). Halves use integer division, so Width 101
            // gives 50.
            switch (notFillStyle)
            {
                case 0:
                    this._NotSb = new System.Drawing.SolidBrush(Color.Transparent);
                    switch (this.PropBarGraph.BarGraphDirec)
                    {
                        case Directions.Down:
                            g.FillRectangle(this._NotSb, tp.X, tp.Y, this.Width / 2, this.Height);
                            break;
                        case Directions.Up:
                            g.FillRectangle(this._NotSb, tp.X, tp.Y, this.Width, this.Height / 2);
                            break;
                        case Directions.Left:
                            g.FillRectangle(this._NotSb, tp.X + this.Width / 2, tp.Y, this.Width / 2, this.Height);
                            break;
                        case Directions.Right:
                            g.FillRectangle(this._NotSb, tp.X, tp.Y + Height / 2, this.Width, this.Height / 2);
                            break;
                    }
                    this._NotSb.Dispose();
                    break;

                case 1:
                    this._NotSb = new System.Drawing.SolidBrush(notforecolor);
                    switch (this.PropBarGraph.BarGraphDirec)
                    {
                        case Directions.Down:
                            g.FillRectangle(this._NotSb, tp.X, tp.Y, this.Width / 2, this.Height);
                            break;
                        case Directions.Up:
                            g.FillRectangle(this._NotSb, tp.X, tp.Y, this.Width, this.Height / 2);
                            break;
                        case Directions.Left:
                            g.FillRectangle(this._NotSb, tp.X + this.Width / 2, tp.Y, this.Width / 2, this.Height);
                            break;
                        case Directions.Right:
                            g.FillRectangle(this._NotSb, tp.X, tp.Y + Height / 2, this.Width, this.Height / 2);
                            break;
                    }
                    this._NotSb.Dispose();
                    break;

                default:
                    if (this.PropNotFillBrush.FillStyle >= 2)
                    {
                        // Fill style 5 becomes hatch style value 3; the number is cast straight to
                        // HatchStyle, so stored fill styles and the HatchStyle numbering must stay
                        // aligned.
                        this._NotHb = new System.Drawing.Drawing2D.HatchBrush((System.Drawing.Drawing2D.HatchStyle)(this.PropNotFillBrush.FillStyle - 2), notforecolor, notbackcolor);
                        switch (this.PropBarGraph.BarGraphDirec)
                        {
                            case Directions.Down:
                                g.FillRectangle(this._NotHb, tp.X, tp.Y, this.Width / 2, this.Height);
                                break;
                            case Directions.Up:
                                g.FillRectangle(this._NotHb, tp.X, tp.Y, this.Width, this.Height / 2);
                                break;
                            case Directions.Left:
                                g.FillRectangle(this._NotHb, tp.X + this.Width / 2, tp.Y, this.Width / 2, this.Height);
                                break;
                            case Directions.Right:
                                g.FillRectangle(this._NotHb, tp.X, tp.Y + Height / 2, this.Width, this.Height / 2);
                                break;
                        }

                        this._NotHb.Dispose();
                    }
                    break;
            }

            //繪畫顯示區域
            switch (this.PropFillBrush.FillStyle)
            {
                // The display half is the complement of the non-display half for the same
                // direction, so together they cover the box. With Height 60 and direction Up, this
                // rectangle is (0, 30, 100, 30), below the non-display (0, 0, 100, 30).
                case 0:
                    this._Sb = new System.Drawing.SolidBrush(Color.Transparent);
                    switch (this.PropBarGraph.BarGraphDirec)
                    {
                        case Directions.Down:
                            g.FillRectangle(this._Sb, tp.X + this.Width / 2, tp.Y, this.Width / 2, this.Height);
                            // The target line is drawn only when TargetIsUse is set and always
                            // lies inside the non-display half: Down at x = Width/3, Up at y =
                            // Height/3, Left at x = 2·Width/3 and Right at y = 2·Height/3. With
                            // Height 60 and direction Up it runs along y = 20.
                            if (this.PropBarGraph.TargetIsUse)
                            {
                                g.DrawLine(pen, tp.X + this.Width / 3, tp.Y, tp.X + this.Width / 3, tp.Y + this.Height);
                            }
                            break;

                        case Directions.Up:
                            g.FillRectangle(this._Sb, tp.X, tp.Y + this.Height / 2, this.Width, this.Height / 2);
                            if (this.PropBarGraph.TargetIsUse)
                            {
                                g.DrawLine(pen, tp.X, tp.Y + this.Height / 3, tp.X + Width, tp.Y + this.Height / 3);
                            }
                            break;

                        case Directions.Left:
                            g.FillRectangle(this._Sb, tp.X, tp.Y, this.Width / 2, this.Height);
                            if (this.PropBarGraph.TargetIsUse)
                            {
                                // Multiplying before dividing keeps more precision: Width 101
                                // gives 67 here, where dividing first would give 66.
                                g.DrawLine(pen, tp.X + this.Width * 2 / 3, tp.Y, tp.X + this.Width * 2 / 3, tp.Y + this.Height);
                            }
                            break;

                        case Directions.Right:
                            g.FillRectangle(this._Sb, tp.X, tp.Y, this.Width, this.Height / 2);
                            if (this.PropBarGraph.TargetIsUse)
                            {
                                g.DrawLine(pen, tp.X, tp.Y + this.Height * 2 / 3, tp.X + Width, tp.Y + this.Height * 2 / 3);
                            }
                            break;
                    }
                    this._Sb.Dispose();
                    break;
                // Same geometry as style 0, but painted with the converted fore color so the
                // display half is visible.
                case 1:
                    this._Sb = new System.Drawing.SolidBrush(forecolor);
                    switch (this.PropBarGraph.BarGraphDirec)
                    {
                        case Directions.Down:
                            g.FillRectangle(this._Sb, tp.X + this.Width / 2, tp.Y, this.Width / 2, this.Height);
                            if (this.PropBarGraph.TargetIsUse)
                            {
                                g.DrawLine(pen, tp.X + this.Width / 3, tp.Y, tp.X + this.Width / 3, tp.Y + this.Height);
                            }
                            break;

                        case Directions.Up:
                            g.FillRectangle(this._Sb, tp.X, tp.Y + this.Height / 2, this.Width, this.Height / 2);
                            if (this.PropBarGraph.TargetIsUse)
                            {
                                g.DrawLine(pen, tp.X, tp.Y + this.Height / 3, tp.X + Width, tp.Y + this.Height / 3);
                            }
                            break;

                        case Directions.Left:
                            g.FillRectangle(this._Sb, tp.X, tp.Y, this.Width / 2, this.Height);
                            if (this.PropBarGraph.TargetIsUse)
                            {
                                g.DrawLine(pen, tp.X + this.Width * 2 / 3, tp.Y, tp.X + this.Width * 2 / 3, tp.Y + this.Height);
                            }
                            break;

                        case Directions.Right:
                            g.FillRectangle(this._Sb, tp.X, tp.Y, this.Width, this.Height / 2);
                            if (this.PropBarGraph.TargetIsUse)
                            {
                                g.DrawLine(pen, tp.X, tp.Y + this.Height * 2 / 3, tp.X + Width, tp.Y + this.Height * 2 / 3);
                            }
                            break;
                    }
                    this._Sb.Dispose();
                    break;
                default:
                    if (this.PropFillBrush.FillStyle >= 2)
                    {
                        this._Hb = new System.Drawing.Drawing2D.HatchBrush((System.Drawing.Drawing2D.HatchStyle)(this.PropFillBrush.FillStyle - 2), forecolor, backcolor);
                        // In the hatch branch the target line is drawn before the fill, unlike
                        // styles 0 and 1. Because the line lies in the other half, the hatch
                        // rectangle does not overlap its position.
                        switch (this.PropBarGraph.BarGraphDirec)
                        {
                            case Directions.Down:
                                if (this.PropBarGraph.TargetIsUse)
                                {
                                    g.DrawLine(pen, tp.X + this.Width / 3, tp.Y, tp.X + this.Width / 3, tp.Y + this.Height);
                                }
                                g.FillRectangle(this._Hb, tp.X + this.Width / 2, tp.Y, this.Width / 2, this.Height);
                                break;

                            case Directions.Up:
                                if (this.PropBarGraph.TargetIsUse)
                                {
                                    g.DrawLine(pen, tp.X, tp.Y + this.Height / 3, tp.X + Width, tp.Y + this.Height / 3);
                                }
                                g.FillRectangle(this._Hb, tp.X, tp.Y + this.Height / 2, this.Width, this.Height / 2);
                                break;

                            case Directions.Left:
                                if (this.PropBarGraph.TargetIsUse)
                                {
                                    g.DrawLine(pen, tp.X + this.Width * 2 / 3, tp.Y, tp.X + this.Width * 2 / 3, tp.Y + this.Height);
                                }
                                g.FillRectangle(this._Hb, tp.X, tp.Y, this.Width / 2, this.Height);
                                break;

                            case Directions.Right:
                                if (this.PropBarGraph.TargetIsUse)
                                {
                                    g.DrawLine(pen, tp.X, tp.Y + this.Height * 2 / 3, tp.X + Width, tp.Y + this.Height * 2 / 3);
                                }
                                g.FillRectangle(this._Hb, tp.X, tp.Y, this.Width, this.Height / 2);
                                break;
                        }
                        this._Hb.Dispose();
                    }
                    break;
            }

            //繪類外框
            PropBorder.Paint(g, this, new Point(0, 0));
        }
        /// <summary>
        /// Returns the attribute XML embedded in this assembly under a fixed manifest name;
        /// GetManifestResourceStream yields null when no resource has that exact name, and the
        /// caller owns the returned stream.
        /// </summary>
        public System.IO.Stream GetXml()
        {
            return this.GetType().Assembly.GetManifestResourceStream("Vallera.DalmeRio.Component.SF_BarGraph.BarGraphXml.xml");
        }
        /// <summary>
        /// After the base class handles the change, rewrites the stored colors of every brush, both
        /// range color sets and the pen through ColorConvert for the new ColorType, so the saved
        /// values themselves change, not just the colors Paint draws with.
        /// </summary>
        protected override void OnDisplayColorDepthChanged()
        {
            base.OnDisplayColorDepthChanged();

            _propFillBrush.BackColor = ImageProcess.ColorConvert(_propFillBrush.BackColor, this.ColorType);
            _propFillBrush.ForeColor = ImageProcess.ColorConvert(_propFillBrush.ForeColor, this.ColorType);
            _propNotFillBrush.BackColor = ImageProcess.ColorConvert(_propNotFillBrush.BackColor, this.ColorType);
            _propNotFillBrush.ForeColor = ImageProcess.ColorConvert(_propNotFillBrush.ForeColor, this.ColorType);

            _normalNumberRange.MaxColorSet.ForeColor = ImageProcess.ColorConvert(_normalNumberRange.MaxColorSet.ForeColor, this.ColorType);
            _normalNumberRange.MaxColorSet.BackColor = ImageProcess.ColorConvert(_normalNumberRange.MaxColorSet.BackColor, this.ColorType);
            _normalNumberRange.MinColoSet.ForeColor = ImageProcess.ColorConvert(_normalNumberRange.MinColoSet.ForeColor, this.ColorType);
            _normalNumberRange.MinColoSet.BackColor = ImageProcess.ColorConvert(_normalNumberRange.MinColoSet.BackColor, this.ColorType);

            _alarumNumberRange.MaxColorSet.ForeColor = ImageProcess.ColorConvert(_alarumNumberRange.MaxColorSet.ForeColor, this.ColorType);
            _alarumNumberRange.MaxColorSet.BackColor = ImageProcess.ColorConvert(_alarumNumberRange.MaxColorSet.BackColor, this.ColorType);
            _alarumNumberRange.MinColoSet.ForeColor = ImageProcess.ColorConvert(_alarumNumberRange.MinColoSet.ForeColor, this.ColorType);
            _alarumNumberRange.MinColoSet.BackColor = ImageProcess.ColorConvert(_alarumNumberRange.MinColoSet.BackColor, this.ColorType);

            _propOverguardBrush.BackColor = ImageProcess.ColorConvert(_propOverguardBrush.BackColor, this.ColorType);
            _propOverguardBrush.ForeColor = ImageProcess.ColorConvert(_propOverguardBrush.ForeColor, this.ColorType);
            _propLowguardBrush.BackColor = ImageProcess.ColorConvert(_propLowguardBrush.BackColor, this.ColorType);
            _propLowguardBrush.ForeColor = ImageProcess.ColorConvert(_propLowguardBrush.ForeColor, this.ColorType);

            _propPen.ForeColor = ImageProcess.ColorConvert(_propPen.ForeColor, this.ColorType);
        }

        #region IComponent 成員
        /// <summary>
        /// Appends the Guids of tags this component reads; for the Write type nothing is added
        /// beyond what the base adds. For other types the read tag is always listed. A range adds
        /// its minimum or maximum variable only when that range IsUse is set and the matching
        /// MinType or MaxType is 1. The same Guid can be appended more than once.
        /// </summary>
        public override void EnumerateTag(Vallera.DalmeRio.EnumerateTagType type, ArrayList output)
        {
            base.EnumerateTag(type, output);
            if (type != Vallera.DalmeRio.EnumerateTagType.Write)
            {
                output.Add(_propReadTag.ID);
            }
            if (_alarumNumberRange.IsUse)
            {
                if (_alarumNumberRange.MinType == 1 && type != EnumerateTagType.Write)
                {
                    output.Add(_alarumNumberRange.MinVarID.ID);
                }
                if (_alarumNumberRange.MaxType == 1 && type != EnumerateTagType.Write)
                {
                    output.Add(_alarumNumberRange.MaxVarID.ID);
                }
            }

            if (_normalNumberRange.IsUse)
            {
                if (_normalNumberRange.MinType == 1 && type != EnumerateTagType.Write)
                {
                    output.Add(_normalNumberRange.MinVarID.ID);
                }
                if (_normalNumberRange.MaxType == 1 && type != EnumerateTagType.Write)
                {
                    output.Add(_normalNumberRange.MaxVarID.ID);
                }
            }
        }


        /// <summary>
        /// Handles only variable searches, comparing e.Value with each Guid's ToString text. String
        /// equality is case-sensitive, so e.Value must match the lowercase hyphenated form. Each of
        /// the five slots that matches adds its own result labelled by resource strings 1 to 5, so
        /// a variable used twice yields two entries. The range slots here are checked by type only,
        /// without the IsUse flag.
        /// </summary>
        public override void Search(SearchArgument e, ArrayList outputList)
        {
            base.Search(e, outputList);

            if (e.Type != SearchType.Variable)
                return;
            // The resource service is looked up by name on each call, and the manager created from
            // it is released at the end of the method.
            IResourceService res = (IResourceService)ServiceManager.GetService("ResourceService");
            System.Resources.ResourceManager resMgr = res.CreateResourceManager("Search.Component.SF_BarGraph");

            if (_propReadTag.ID.ToString() == e.Value)
            {
                outputList.Add(new SearchResultItem(this, this.Name, "", resMgr.GetString("1")));
            }
            if (_alarumNumberRange.MinType == 1 && _alarumNumberRange.MinVarID.ID.ToString() == e.Value)
            {
                outputList.Add(new SearchResultItem(this, this.Name, "", resMgr.GetString("2")));
            }
            if (_alarumNumberRange.MaxType == 1 && _alarumNumberRange.MaxVarID.ID.ToString() == e.Value)
            {
                outputList.Add(new SearchResultItem(this, this.Name, "", resMgr.GetString("3")));
            }
            if (_normalNumberRange.MinType == 1 && _normalNumberRange.MinVarID.ID.ToString() == e.Value)
            {
                outputList.Add(new SearchResultItem(this, this.Name, "", resMgr.GetString("4")));
            }
            if (_normalNumberRange.MaxType == 1 && _normalNumberRange.MaxVarID.ID.ToString() == e.Value)
            {
                outputList.Add(new SearchResultItem(this, this.Name, "", resMgr.GetString("5")));
            }

            resMgr.ReleaseAllResources();
        }

        /// <summary>
        /// Returns an empty string when no designer host is set. Otherwise it prefixes the read
        /// tag's variable name with "Read: ", and returns the prefix alone when the Guid matches no
        /// variable.
        /// </summary>
        public override string GetHint()
        {
            string head = "";

            if (this.DesignerHost != null)
            {
                VariableManager varMgr = (VariableManager)this.DesignerHost.Project.GetManager("VariableManager");
                Variable var = varMgr.GetVariable(this.PropReadTag.ID);
                if (var != null)
                {
                    head = "Read: " + (var).Name;
                }
                else
                {
                    head = "Read: ";
                }
            }
            return head;
        }
        #endregion
    }
}
