/*
 * Holds a design-time extension object whose configuration is one XML-like text in Properties.
 * That text starts as a template with a single blank property. The text is persisted after the
 * base component's data, behind a leading integer, and is loaded back in the same order. At design
 * time the object paints as a white box showing its name and Explain text, and GetXml returns an
 * embedded XML resource for IAttributeXml.
 */
using System.Drawing;
using System.IO;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Design;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Compiler;
using Vallera.DalmeRio.Project;

namespace Vallera.DalmeRio.Component
{
	public class SF_ExtendObject:SF_Component,IAttributeXml
	{
		private string _properties;
        public string Properties
		{
			set{_properties=value;}
			get{return _properties;}
		}
		
		public SF_ExtendObject():base()
		{
			_properties = "<ExtendObject typeid=\"0000\">\r\n" +
			              "\t<property name=\"\" value=\"\"></property>\r\n" + "</ExtendObject>";
		}

		#region IDalmeRioPersistentable 成员
		protected override void OnSaveToStream(PersistentWriter writer, ComponentPersistentArgs args)
		{
			base.OnSaveToStream(writer, args);

			// This integer is written before the text, and OnLoadFromStream reads it first, so
			// saving and loading must keep the same field order.
			writer.Write(1000);

			writer.Write(this._properties);

		}

		protected override void OnLoadFromStream(PersistentReader reader, ComponentPersistentArgs args)
		{
			base.OnLoadFromStream(reader, args);

			// This is the integer that OnSaveToStream writes first. It is kept in id, and nothing
			// here looks at its value.
			int id = reader.ReadInt32();
			this._properties  = reader.ReadString();

		}
		#endregion
		#region BaseComponent 成员

		public override string GetDefaultName()
		{
			return "ExtendObject";
		}

		/// <summary>
		/// 设计时,组件描述
		/// </summary>
		/// <param name="e"></param>
		public override void Paint(DrawingEventArgs e)
		{
			System.Drawing.Graphics g = e.Graphics;
			System.Drawing.Font font;
			System.Drawing.Rectangle rect=new System.Drawing.Rectangle(0,0,this.Width,this.Height);
			string text;
			//背景
			font = new Font("Tohoma",12);
			System.Drawing.Brush brush = new System.Drawing.SolidBrush(System.Drawing.Color.White);
		
			g.FillRectangle(brush,0,0,this.Width,this.Height);
			brush.Dispose();

			//边框
			if(this.PropBorder.BorderStyle > 0)
			{
				rect.X += 2;
				rect.Y += 2;
				rect.Width -= 4;
				rect.Height -= 4;
			}
			
			text = this._Name + "\r\n" + this.Explain;

			brush = new System.Drawing.SolidBrush(Color.Black);
			g.DrawString(text,font,brush,rect);
			brush.Dispose();
			//边框
			this.PropBorder.Paint(g,this,new Point(0,0));
		}


		public Stream GetXml()
		{
			return this.GetType().Assembly.GetManifestResourceStream("Vallera.DalmeRio.Component.SF_ExtendObject.ExtendObjectXml.xml");
		}

		#endregion


	}
}
