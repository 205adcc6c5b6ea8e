/*
 * Holds one state entry: a MinValue to MaxValue range with its own text, image, Speed and two
 * alignments, which it can copy, load and save.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.UI;

namespace Vallera.DalmeRio.Property
{
	public class Prop_StateItem_2 : System.ICloneable, IPersistentObject
	{
		public Prop_Text Text = new Prop_Text();
		public Prop_Image_2 Image = new Prop_Image_2();
		public uint MinValue;
		public uint MaxValue;
		public Vallera.DalmeRio.Property.GlistenSpeed Speed;
		public System.Drawing.ContentAlignment ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
		public System.Drawing.ContentAlignment TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		public Prop_StateItem_2()
		{
		}

		public object Clone()
		{
			Prop_StateItem_2 item = new Prop_StateItem_2();
			item.MaxValue = this.MaxValue;
			item.MinValue = this.MinValue;
			// Text and Image go through their own Clone methods instead of copying the references.
			item.Text = (Prop_Text)this.Text.Clone();
			item.Image = (Prop_Image_2)this.Image.Clone();
			item.Speed = this.Speed;
			item.ImageAlign = this.ImageAlign;
			item.TextAlign = this.TextAlign;
			return item;
		}

		public void LoadFromStream(PersistentReader reader, PersistentArgs args)
		{
			int size;
			size = reader.ReadInt32();
			this.MinValue = reader.ReadUInt32();
			this.MaxValue = reader.ReadUInt32();
			this.Text.LoadFromStream(reader, args);
			this.Image.LoadFromStream(reader, args);
			// Only a size marker above 2000 means Speed and the two alignments follow. Older data
			// leaves them at their current values, which is MiddleCenter alignment for a new item.
			if (size > 2000)
			{
				this.Speed = (GlistenSpeed)reader.ReadInt32();
				this.TextAlign = (ContentAlignment)reader.ReadInt32();
				this.ImageAlign = (ContentAlignment)reader.ReadInt32();
			}
		}

		public void SaveToStream(PersistentWriter writer, PersistentArgs args)
		{
			// 2001 marks the layout that includes the last three fields; the write order must
			// match LoadFromStream field for field.
			writer.Write(2001);
			writer.Write(this.MinValue);
			writer.Write(this.MaxValue);
			this.Text.SaveToStream(writer, args);
			this.Image.SaveToStream(writer, args);
			writer.Write((int)this.Speed);
			writer.Write((int)this.TextAlign);
			writer.Write((int)this.ImageAlign);
		}

	}
}
