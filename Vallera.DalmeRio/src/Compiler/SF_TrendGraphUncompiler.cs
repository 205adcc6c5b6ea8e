/*
 * Rebuilds an SF_TrendGraph from the binary stream of a compiled project. OnCreateComponent
 * supplies an empty SF_TrendGraph, and OnUncompiler lets the base class restore its part first,
 * then reads the trend-graph settings in a fixed order. Most values are little-endian Int32 values
 * read by BinaryReader, so the read order must match the writer field for field. Integer tag IDs
 * from the stream are turned into tag Guid and name through the DataSet. A chart index is resolved
 * through its "SamplingTable", and a leading version number chooses between two font layouts.
 */
using System;
using System.Drawing;
using System.IO;
using System.Data;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Project;

namespace Vallera.DalmeRio.Compiler
{
  /// <summary>
  /// SF_TrendGraph的反編譯器
  /// </summary>
  public class SF_TrendGraphUncompiler:SF_ComponentUncompiler
  {
    /// <summary>
    /// 物件類別ID
    /// </summary>
    private const int _ID=57;

    /// <summary>
    /// 初始化SF_TrendGraphUncompiler
    /// </summary>
    public SF_TrendGraphUncompiler()
    {
    }

    /// <summary>
    /// 指定要反編譯的元件
    /// </summary>
    /// <returns>要反編譯的元件</returns>
    protected override Vallera.DalmeRio.Component.BaseComponent OnCreateComponent()
    {
      // OnUncompiler casts c to SF_TrendGraph with as and uses it directly, so it relies on the
      // component being of this type.
      return new SF_TrendGraph();
    }

    #region OnUncompiler(Project project,BaseComponent c,DataSet ds,Stream stream,int id)
    /// <summary>
    /// 反編譯元件
    /// </summary>
    /// <param name="project">專案資訊</param>
    /// <param name="c">要進行反編譯的元件</param>
    /// <param name="ds">來源資料集</param>
    /// <param name="stream">來源資料流</param>
    /// <param name="id">元件ID</param>
    protected override void OnUncompiler(
      Vallera.DalmeRio.Project.IProject project,
      Vallera.DalmeRio.Component.BaseComponent c,
      DataSet ds,
      Stream stream,
      int id)
    {
      // This runs before any read below, so whatever the base restores comes first, and the reads
      // here start from the stream's current position.
      base.OnUncompiler(project,c,ds,stream,id);
      SF_TrendGraph tg=c as SF_TrendGraph;
      // The reader is not disposed here, because disposing a BinaryReader also closes the stream
      // that the caller passed in.
      BinaryReader br=new BinaryReader(stream);
      // This is the format version; below it only chooses how the text font is stored.
      int VerNo=br.ReadInt32();

      // Each enum, margin and color in this block is one 4-byte Int32, and colors are converted
      // through DataConvert.IntToColor.
      tg.PropSamplingGeneral.ChartStyle=(ChartStyle)br.ReadInt32();
      tg.PropSamplingGeneral.MarginLeft=br.ReadInt32();
      tg.PropSamplingGeneral.MarginTop=br.ReadInt32();
      tg.PropSamplingGeneral.MarginRight=br.ReadInt32();
      tg.PropSamplingGeneral.MarginBottom=br.ReadInt32();
      tg.PropSamplingGeneral.InsideBorder=DataConvert.IntToColor(br.ReadInt32());
      tg.PropSamplingGeneral.InsideBorderThickness=br.ReadInt32();
      tg.PropSamplingGeneral.ChartBackColor=DataConvert.IntToColor(br.ReadInt32());
      tg.PropSamplingGeneral.TextColor=DataConvert.IntToColor(br.ReadInt32());
      // Versions up to and including 1000 store one font (family string, Single size, Int32 style)
      // that SetAllFont applies to every slot; later versions store a multi-font block that
      // UncompilerHelper.ReadMultiFont reads. For example, 1000 takes the single-font path and
      // 1001 the multi-font path.
      if(VerNo <= 1000)
      {
        string FontF=StringProcess.ReadString(br);
        float FontS=br.ReadSingle();
	      FontStyle Fs=DataConvert.IntToFontStyle(br.ReadInt32());
        
        tg.PropSamplingGeneral.TextFonts.SetAllFont(
          new Font(FontF,FontS,Fs));
      }
      else
      {
        UncompilerHelper.ReadMultiFont(br,tg.PropSamplingGeneral.TextFonts);
      }
      
      // The Y maximum-limit block holds thickness, color, LimitSet type, constant, an integer tag
      // ID, then the IsUse flag.
      tg.PropSamplingGeneral.YMaxLimit.Thickness=br.ReadInt32();
      tg.PropSamplingGeneral.YMaxLimit.LineColor=DataConvert.IntToColor(br.ReadInt32());
      tg.PropSamplingGeneral.YMaxLimit.LimitSet.Type=br.ReadInt32();
      tg.PropSamplingGeneral.YMaxLimit.LimitSet.Constant=br.ReadInt32();
      // The stream stores the tag as an old integer ID. GetTagGuid and GetTagName are both given
      // the same ID so that ID and Name refer to one tag, and oldTagID is reused the same way for
      // every later tag reference.
      int oldTagID=br.ReadInt32();
      tg.PropSamplingGeneral.YMaxLimit.LimitSet.Tag.ID=GetTagGuid(oldTagID,ds);
      tg.PropSamplingGeneral.YMaxLimit.LimitSet.Tag.Name=GetTagName(oldTagID,ds);
      // Flags are stored as Int32, and Convert.ToBoolean gives true for any nonzero value, so 0
      // becomes false and 1 or 2 becomes true.
      tg.PropSamplingGeneral.YMaxLimit.IsUse=Convert.ToBoolean(br.ReadInt32());

      // The Y minimum-limit block has exactly the same layout as the maximum block above.
      tg.PropSamplingGeneral.YMinLimit.Thickness=br.ReadInt32();
      tg.PropSamplingGeneral.YMinLimit.LineColor=DataConvert.IntToColor(br.ReadInt32());
      tg.PropSamplingGeneral.YMinLimit.LimitSet.Type=br.ReadInt32();
      tg.PropSamplingGeneral.YMinLimit.LimitSet.Constant=br.ReadInt32();
      oldTagID=br.ReadInt32();
      tg.PropSamplingGeneral.YMinLimit.LimitSet.Tag.ID=GetTagGuid(oldTagID,ds);
      tg.PropSamplingGeneral.YMinLimit.LimitSet.Tag.Name=GetTagName(oldTagID,ds);
      tg.PropSamplingGeneral.YMinLimit.IsUse=Convert.ToBoolean(br.ReadInt32());

      // The title is a string read through StringProcess.ReadString, unlike the Int32 fields
      // around it.
      tg.PropSamplingXAxis.TitleText=StringProcess.ReadString(br);
      tg.PropSamplingXAxis.IsUseTitle=Convert.ToBoolean(br.ReadInt32());
      tg.PropSamplingXAxis.LabelStyle=(LabelStyle)br.ReadInt32();
      
      // MaxLimit and MinLimit each hold the same triple as LimitSet: type, constant and integer
      // tag ID.
      tg.PropSamplingXAxis.MaxLimit.Type=br.ReadInt32();
      tg.PropSamplingXAxis.MaxLimit.Constant=br.ReadInt32();
      oldTagID=br.ReadInt32();
      tg.PropSamplingXAxis.MaxLimit.Tag.ID=GetTagGuid(oldTagID,ds);
      tg.PropSamplingXAxis.MaxLimit.Tag.Name=GetTagName(oldTagID,ds);
      tg.PropSamplingXAxis.MinLimit.Type=br.ReadInt32();
      tg.PropSamplingXAxis.MinLimit.Constant=br.ReadInt32();
      oldTagID=br.ReadInt32();
      tg.PropSamplingXAxis.MinLimit.Tag.ID=GetTagGuid(oldTagID,ds);
      tg.PropSamplingXAxis.MinLimit.Tag.Name=GetTagName(oldTagID,ds);
      tg.PropSamplingXAxis.ValueLength=br.ReadInt32();
      tg.PropSamplingXAxis.DotSet=br.ReadInt32();
      
      // TimeInterval uses the same type, constant and tag triple as the limits.
      tg.PropSamplingXAxis.TimeInterval.Type=br.ReadInt32();
      tg.PropSamplingXAxis.TimeInterval.Constant=br.ReadInt32();
      oldTagID=br.ReadInt32();
      tg.PropSamplingXAxis.TimeInterval.Tag.ID=GetTagGuid(oldTagID,ds);
      tg.PropSamplingXAxis.TimeInterval.Tag.Name=GetTagName(oldTagID,ds);
      tg.PropSamplingXAxis.DateFormat=br.ReadInt32();
      tg.PropSamplingXAxis.TimeFormat=br.ReadInt32();
      tg.PropSamplingXAxis.IsUseLabel=Convert.ToBoolean(br.ReadInt32());

      // Major and minor scales each hold nine Int32 fields in the same order: length, count,
      // thickness, color, use flag, grid thickness, grid style, grid color, grid flag.
      tg.PropSamplingXAxis.MajorScale.Length=br.ReadInt32();
      tg.PropSamplingXAxis.MajorScale.Count=br.ReadInt32();
      tg.PropSamplingXAxis.MajorScale.Thickness=br.ReadInt32();
      tg.PropSamplingXAxis.MajorScale.LineColor=DataConvert.IntToColor(br.ReadInt32());
      tg.PropSamplingXAxis.MajorScale.IsUse=Convert.ToBoolean(br.ReadInt32());
      tg.PropSamplingXAxis.MajorScale.GridLineThickness=br.ReadInt32();
      tg.PropSamplingXAxis.MajorScale.GridLineStyle=(LineStyles)br.ReadInt32();
      tg.PropSamplingXAxis.MajorScale.GridLineColor=DataConvert.IntToColor(br.ReadInt32());
      tg.PropSamplingXAxis.MajorScale.IsUseGridLine=Convert.ToBoolean(br.ReadInt32());

      tg.PropSamplingXAxis.MinorScale.Length=br.ReadInt32();
      tg.PropSamplingXAxis.MinorScale.Count=br.ReadInt32();
      tg.PropSamplingXAxis.MinorScale.Thickness=br.ReadInt32();
      tg.PropSamplingXAxis.MinorScale.LineColor=DataConvert.IntToColor(br.ReadInt32());
      tg.PropSamplingXAxis.MinorScale.IsUse=Convert.ToBoolean(br.ReadInt32());
      tg.PropSamplingXAxis.MinorScale.GridLineThickness=br.ReadInt32();
      tg.PropSamplingXAxis.MinorScale.GridLineStyle=(LineStyles)br.ReadInt32();
      tg.PropSamplingXAxis.MinorScale.GridLineColor=DataConvert.IntToColor(br.ReadInt32());
      tg.PropSamplingXAxis.MinorScale.IsUseGridLine=Convert.ToBoolean(br.ReadInt32());
      
      // The Y axis mirrors the X axis, but it has no LabelStyle, TimeInterval or date and time
      // format, and IsUseLabel follows DotSet directly.
      tg.PropSamplingYAxis.TitleText=StringProcess.ReadString(br);
      tg.PropSamplingYAxis.IsUseTitle=Convert.ToBoolean(br.ReadInt32());
      tg.PropSamplingYAxis.MaxLimit.Type=br.ReadInt32();
      tg.PropSamplingYAxis.MaxLimit.Constant=br.ReadInt32();
      oldTagID=br.ReadInt32();
      tg.PropSamplingYAxis.MaxLimit.Tag.ID=GetTagGuid(oldTagID,ds);
      tg.PropSamplingYAxis.MaxLimit.Tag.Name=GetTagName(oldTagID,ds);
      tg.PropSamplingYAxis.MinLimit.Type=br.ReadInt32();
      tg.PropSamplingYAxis.MinLimit.Constant=br.ReadInt32();
      oldTagID=br.ReadInt32();
      tg.PropSamplingYAxis.MinLimit.Tag.ID=GetTagGuid(oldTagID,ds);
      tg.PropSamplingYAxis.MinLimit.Tag.Name=GetTagName(oldTagID,ds);
      tg.PropSamplingYAxis.ValueLength=br.ReadInt32();
      tg.PropSamplingYAxis.DotSet=br.ReadInt32();
      tg.PropSamplingYAxis.IsUseLabel=Convert.ToBoolean(br.ReadInt32());
      
      tg.PropSamplingYAxis.MajorScale.Length=br.ReadInt32();
      tg.PropSamplingYAxis.MajorScale.Count=br.ReadInt32();
      tg.PropSamplingYAxis.MajorScale.Thickness=br.ReadInt32();
      tg.PropSamplingYAxis.MajorScale.LineColor=DataConvert.IntToColor(br.ReadInt32());
      tg.PropSamplingYAxis.MajorScale.IsUse=Convert.ToBoolean(br.ReadInt32());
      tg.PropSamplingYAxis.MajorScale.GridLineThickness=br.ReadInt32();
      tg.PropSamplingYAxis.MajorScale.GridLineStyle=(LineStyles)br.ReadInt32();
      tg.PropSamplingYAxis.MajorScale.GridLineColor=DataConvert.IntToColor(br.ReadInt32());
      tg.PropSamplingYAxis.MajorScale.IsUseGridLine=Convert.ToBoolean(br.ReadInt32());

      tg.PropSamplingYAxis.MinorScale.Length=br.ReadInt32();
      tg.PropSamplingYAxis.MinorScale.Count=br.ReadInt32();
      tg.PropSamplingYAxis.MinorScale.Thickness=br.ReadInt32();
      tg.PropSamplingYAxis.MinorScale.LineColor=DataConvert.IntToColor(br.ReadInt32());
      tg.PropSamplingYAxis.MinorScale.IsUse=Convert.ToBoolean(br.ReadInt32());
      tg.PropSamplingYAxis.MinorScale.GridLineThickness=br.ReadInt32();
      tg.PropSamplingYAxis.MinorScale.GridLineStyle=(LineStyles)br.ReadInt32();
      tg.PropSamplingYAxis.MinorScale.GridLineColor=DataConvert.IntToColor(br.ReadInt32());
      tg.PropSamplingYAxis.MinorScale.IsUseGridLine=Convert.ToBoolean(br.ReadInt32());
      
      // The curve count comes before the chart index, but the curve records themselves are read
      // only after the chart lookup.
      int CurveCount=br.ReadInt32();
      // Clearing removes any curves the new component already held, so only curves from the stream
      // remain.
      tg.PropSamplingSeriesCurve.Curves.Clear();
      int chart_index=br.ReadInt32();
      DataTable chartTable=ds.Tables["SamplingTable"];
      // The filter is built from the index, so 3 gives "Index=3". The first matching row's Guid
      // string becomes the chart tag, and when nothing matches the tag is Guid.Empty.
      DataRow [] rs=chartTable.Select("Index="+chart_index);
      if(rs.Length>0)
      {
        tg.PropSamplingGeneral.TrendChartTag
          =new Guid((string)rs[0]["Guid"]);
      }
      else
      {
        tg.PropSamplingGeneral.TrendChartTag=Guid.Empty;
      }
      // Each curve record is 13 Int32 values (52 bytes): tag ID, TrendIndex, then eleven style
      // fields. A count of zero or less reads no records.
      for (int i=0;i<CurveCount;i++)
      {
        CurveStructure cs=new CurveStructure();
        oldTagID=br.ReadInt32();
        cs.XYChartTag.ID=GetTagGuid(oldTagID,ds);
        cs.XYChartTag.Name=GetTagName(oldTagID,ds);
        cs.TrendIndex=br.ReadInt32();
        cs.ChartTypes=(ChartType)br.ReadInt32();
        cs.LineStyle=(LineStyles)br.ReadInt32();
        cs.Thickness=br.ReadInt32();
        cs.LineColor=DataConvert.IntToColor(br.ReadInt32());
        cs.IsDrawLine=Convert.ToBoolean(br.ReadInt32());
        cs.PointStyle=(PointStyle)br.ReadInt32();
        cs.PointColor=DataConvert.IntToColor(br.ReadInt32());
        cs.PointWidth=br.ReadInt32();
        cs.PointHeight=br.ReadInt32();
        cs.PointIsSpread=Convert.ToBoolean(br.ReadInt32());
        cs.IsDrawPoints=Convert.ToBoolean(br.ReadInt32());

        // Curves are appended in stream order, so their order is kept.
        tg.PropSamplingSeriesCurve.Curves.Add(cs);

      }
    }
    #endregion
  }
}
