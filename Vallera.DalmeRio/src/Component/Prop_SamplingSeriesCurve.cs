/*
 * Keeps a list of curves and a range point, builds one default curve in the constructor, and saves
 * or loads them in a fixed order: a leading integer, the range, the curve count, then each curve;
 * LoadFromStream must read in the same order SaveToStream writes.
 */
using System;
using System.Collections;
using System.Drawing;
using Vallera.DalmeRio;

namespace Vallera.DalmeRio.Component
{
	[Serializable]
	public class Prop_SamplingSeriesCurve:IPersistentObject
	{
		/// <summary>
		/// 采样点、曲线0点、曲线1点分别定义
		/// </summary>
		public ArrayList Curves = new ArrayList();

		/// <summary>
		/// 远点到随机点之间的分布，即采样点
		/// </summary>		
		public Point RandomRange = new Point(0, 100);

        /// <summary>
        /// 构造函数
        /// </summary>
		public Prop_SamplingSeriesCurve()
		{
			CurveStructure curve = new CurveStructure();//新建一个CurveStructure实例
			// Integer step, so with RandomRange.Y of 100 and seven points it is 100/6 = 16.
			int xv = RandomRange.Y/(curve.XPointValues.Length-1);
			for(int i=0;i<curve.XPointValues.Length;i++)
			{
				curve.XPointValues[i] = i*xv;
				// Pins the last X to the range end, since truncation would otherwise stop at 96.
				if(i==curve.XPointValues.Length-1) curve.XPointValues[i] = RandomRange.Y;
				// Y alternates between 25 and 75 for the default range of 100.
				if(i%2==0) 
					curve.YPointValues[i] = Convert.ToInt32(RandomRange.Y/4);
				else 
					curve.YPointValues[i] = Convert.ToInt32(RandomRange.Y/4*3);
			}
			curve.YPointValues[0] = 0;
			Curves.Add(curve);
		}

        /// <summary>
        /// 从磁盘读入
        /// </summary>
        /// <param name="reader"></param>
        public void LoadFromStream(PersistentReader reader,PersistentArgs args)
        {
			// Discards the leading integer that SaveToStream writes as 2000.
			reader.ReadInt32();
			RandomRange = reader.ReadPoint();
			int curveCount = reader.ReadInt32();
			// Replaces the list so the constructor's default curve is not kept alongside the
			// loaded ones.
			Curves = new ArrayList();
			for(int i=0;i<curveCount;i++)
			{
				CurveStructure curve = new CurveStructure();
				curve.LoadFromStream(reader,args);
				Curves.Add(curve);
			}
        }

        /// <summary>
        /// 写到磁盘
        /// </summary>
        /// <param name="writer"></param>
        public void SaveToStream(PersistentWriter writer,PersistentArgs args)
        {
			writer.Write(2000);

			writer.Write(RandomRange);
			writer.Write(Curves.Count);
			foreach(CurveStructure curve in Curves)
			{
				curve.SaveToStream(writer,args);
			}
        }
	}
}
