/*
 * Describes the look of a connection list view: row height, brushes for the title, main and
 * selected areas, and a list of column structures. A new instance starts with white-on-black title
 * and main areas and four columns, each 70 wide, labeled No., Name, Com Port and State.
 * SaveToStream and LoadFromStream handle the same fields in the same order, and loading replaces
 * the default columns with the ones in the stream.
 */
using System;
using System.Drawing;
using System.Collections;
using Vallera.DalmeRio;


namespace Vallera.DalmeRio.Property
{
	[Serializable]
	public class Prop_ConnectView:IPersistentObject
	{
		/// <summary>
		/// RowHeight stays 0 unless it is loaded from a stream, because the constructor does not
		/// set it.
		/// </summary>
		public int RowHeight;

		public Prop_Brush TitleColor=new Prop_Brush();						//标题列画笔
		public Prop_Brush MainColor=new Prop_Brush();						//主显示区域画笔
		public Prop_Brush SelectColor=new Prop_Brush();						//生成区域画笔

		public ArrayList  ColumnStructures=new System.Collections.ArrayList();	//列结构

		#region 构造函数
		public Prop_ConnectView()
		{
			//默认颜色
			TitleColor.BackColor = MainColor.BackColor = Color.Black;
			TitleColor.ForeColor = MainColor.ForeColor = Color.White;

			

			//默认组件结构
			for(int i=0;i<4;i++)
			{
				ConnectColumnStructure c=new ConnectColumnStructure();
				
				c.Index			= Guid.NewGuid();
				c.SerialNo	= i+1;//序号
				// Each column's DataIndex is cast from its loop position, so columns 0 to 3 map to
				// DataIndex values 0 to 3.
				c.DataIndex	= (DataIndex)i;
				c.ColumnWidth = 70;//列宽 
				switch(i)
				{
					case 0:c.ColumnName.Text[0]="No.";break;
					case 1:c.ColumnName.Text[0]="Name";break;
					case 2:c.ColumnName.Text[0]="Com Port";break;
					case 3:c.ColumnName.Text[0]="State";break;
				}
				ColumnStructures.Add(c);
			}
		}
		#endregion
		#region 
		/// <summary>
		/// 从一个流中读取本对象
		/// </summary>
		/// <param name="reader"></param>
		public void LoadFromStream(PersistentReader reader,PersistentArgs args)
		{
			int i;
			// Reads the leading integer that SaveToStream writes before RowHeight. Its value is
			// kept only in id.
			int id=reader.ReadInt32();
			this.RowHeight = reader.ReadInt32();
			
			this.TitleColor.LoadFromStream(reader,args);
			this.MainColor.LoadFromStream(reader,args);
			this.SelectColor.LoadFromStream(reader,args);
			int columncount	= reader.ReadInt32();
			// A new list drops the four default columns instead of adding to them. A stored count
			// of 0 leaves the list empty.
			this.ColumnStructures=new ArrayList();
			for( i=0 ;i< columncount ; i++)
			{
				ConnectColumnStructure c=new ConnectColumnStructure();
				c.LoadFromStream(reader,args);
				this.ColumnStructures.Add(c);
			}
		}


		/// <summary>
		/// 将本对象保持到一个流中
		/// </summary>
		/// <param name="writer"></param>
		public void SaveToStream(PersistentWriter writer,PersistentArgs args)
		{
			writer.Write(2000);
			writer.Write(RowHeight);
			
			this.TitleColor.SaveToStream(writer,args);
			this.MainColor.SaveToStream(writer,args);
			this.SelectColor.SaveToStream(writer,args);
			// The count goes before the columns so LoadFromStream knows how many to read back.
			writer.Write(this.ColumnStructures.Count	);
			// The foreach casts every item to ConnectColumnStructure, so the list must hold only
			// that type.
			foreach(ConnectColumnStructure c in this.ColumnStructures)
			{
				c.SaveToStream(writer,args);
			}
		}
		#endregion

	}
}
