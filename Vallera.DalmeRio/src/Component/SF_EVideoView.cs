/*
 * Defines a video-view design component that keeps an extension-object XML string and exposes an
 * embedded XML resource describing the component. The string is persisted after the base component
 * data. Save writes the int 1000 before the string, and load skips one int before reading it, so
 * the two must stay in step. Paint draws a placeholder of five coloured vertical bands under the
 * component's name and explanation.
 */
using System.IO;
using System.Drawing;

using Vallera.DalmeRio ;
using Vallera.DalmeRio.Component ;
using Vallera.DalmeRio.Project ;
using Vallera.DalmeRio.UI ;

namespace Vallera.DalmeRio.Component
{
	public class SF_EVideoView : SF_Component , IAttributeXml 
	{
		private string _properties = "" ;
		public string Properties {get{return _properties;} set{_properties = value;}}
		
		public SF_EVideoView()
		{			
			// The default holds one property entry with an empty name and value.
			_properties = "<ExtendObject typeid=\"0003\">\r\n"
				+ "\t<property name=\"\" value=\"\"></property>\r\n"
				+ "</ExtendObject>" ;
		}

		protected override void OnSaveToStream(PersistentWriter writer, ComponentPersistentArgs args)
		{
			base.OnSaveToStream(writer, args);
			
			// Load reads and discards this int.
			writer.Write(1000);			
			writer.Write(_properties);
		}

		protected override void OnLoadFromStream(PersistentReader reader, ComponentPersistentArgs args)
		{
			base.OnLoadFromStream(reader, args);
			
			reader.ReadInt32();
			_properties = reader.ReadString();
		}

		public override string GetDefaultName()
		{
			return "VideoView";
		}

		public override void Paint(DrawingEventArgs e)
		{
			Graphics g = e.Graphics ;

			Font font ;
			string name ;
			Rectangle rectangle = new Rectangle(0,0,this.Width,this.Height) ;

			font = new Font("Tohoma",12F) ;

			Brush brush = new SolidBrush(System.Drawing.Color.Aqua);
			Brush limeBrush = new SolidBrush(System.Drawing.Color.Lime);
			Brush fuchsiaBrush = new SolidBrush(System.Drawing.Color.Fuchsia);
			Brush redBrush = new SolidBrush(System.Drawing.Color.Red);
			Brush blueBrush = new SolidBrush(System.Drawing.Color.Blue);
			g.FillRectangle(brush, 0, 0, this.Width,this.Height);	
			// Each band starts at a multiple of a fifth of the width and runs past the right edge,
			// so every later fill covers the tail of the one before. For example, a width of 100
			// gives starts at 20, 40, 60 and 80.
			g.FillRectangle(limeBrush,(int)(rectangle.Width*0.2),0,this.Width,this.Height);
			g.FillRectangle(fuchsiaBrush,(int)(rectangle.Width*0.2)*2,0,this.Width,this.Height);
			g.FillRectangle(redBrush,(int)(rectangle.Width*0.2)*3,0,this.Width,this.Height);
			g.FillRectangle(blueBrush,(int)(rectangle.Width*0.2)*4,0,this.Width,this.Height);

			brush.Dispose();
			limeBrush.Dispose();
			fuchsiaBrush.Dispose();
			redBrush.Dispose();
			blueBrush.Dispose();
			// Any nonzero border style shrinks the text rectangle by 2 pixels on every side, so
			// the label stays inside the border that is drawn last.
			if(this.PropBorder.BorderStyle > 0)
			{
				rectangle.X += 2 ;
				rectangle.Y += 2 ;
				rectangle.Width -= 4 ;
				rectangle.Height -= 4 ;
			}

			name = this._Name +"\r\n" + this.Explain ;
			brush = new SolidBrush(System.Drawing.Color.Black);
			g.DrawString(name,font,brush,rectangle);
			brush.Dispose();		 
			PropBorder.Paint(g, this, new Point(0, 0));
		}

        public Stream GetXml()
        {
            return this.GetType().Assembly.GetManifestResourceStream("Vallera.DalmeRio.Component.SF_EVideoView.EVideoViewXml.xml");
        }
	}
}
