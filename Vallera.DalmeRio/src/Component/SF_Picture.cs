/*
 * Picture component that keeps one image ID per language and draws a cached copy of the current
 * language's image. UpdateImage rebuilds that cache from the project's ImageManager; Refresh,
 * ChangeImageID and display color-depth changes call it, and Dispose and FreeResource release it.
 * Paint draws the cache with alignment and cropping in Normal size mode. When there is no cached
 * image, Paint draws a hatched placeholder at design time. The saved form holds a version, the
 * image properties and, for versions above 2000, the alignment.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;
using System.Reflection;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Design;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Compiler;

namespace Vallera.DalmeRio.Component
{
	/// <summary>
	/// SF_Picture 的摘要说明。
	/// </summary>
	public class SF_Picture : SF_Component,IAttributeXml
	{
		const int VERSION = 1100;

		/// <summary>
		/// Cached image drawn by Paint. It is owned by this component and disposed whenever it is
		/// rebuilt or freed.
		/// </summary>
		Image _designImage;

		/// <summary>
		/// 使用新版本的图片
		/// </summary>
		Prop_Image_2 _propImage_2;
		[Browsable(false)]
		public Prop_Image_2 PropImage2
		{
			get
			{
				return _propImage_2;
			}
			set
			{
				_propImage_2 = value;
			}
		}
		
		ContentAlignment _align = ContentAlignment.TopLeft;

		[Editor(typeof(BaseTypeEditor),typeof(System.Drawing.Design.UITypeEditor))]
		[Category("Behavior"),DisplayName("PropAlign"),Description("PropAlign")]
		public ContentAlignment PropAlign
		{
			get 
			{
				return _align;
			}
			set 
			{
				_align = value;
			}
		}

		public SF_Picture()
		{
			_propImage_2			= new Prop_Image_2();
		}
		#region BaseComponent methods[PersistStreamAvailable]

		protected override void OnSaveToStream(PersistentWriter writer, ComponentPersistentArgs args)
		{
			base.OnSaveToStream (writer, args);
            // Always saves version 2001, so the alignment written after the image properties is
            // read back on load.
            writer.Write(2001);                                                      //版本号
            _propImage_2.SaveToStream(writer, args);
            writer.Write((int)_align);
        }

		protected override void OnLoadFromStream( PersistentReader reader, ComponentPersistentArgs args)
		{
			base.OnLoadFromStream(reader, args);
			int version = reader.ReadInt32();                                           //版本号
            _propImage_2.LoadFromStream(reader, args);

            // Data saved with version 2000 or below has no alignment field, so _align keeps its
            // TopLeft default.
            if(version>2000)
            {
                _align=(ContentAlignment)reader.ReadInt32();
            }
        }
		#endregion
		
		#region private methods

		/// <summary>
		/// Rebuilds _designImage for the current language, using index 0 without a designer host.
		/// The old copy is disposed first. If the slot is null, ImageManager does not know the
		/// image, or any step throws, the cache stays null and Paint shows the placeholder.
		/// </summary>
		private void UpdateImage()
		{
			int index;
			if(DesignerHost!=null)
				index = DesignerHost.Project.LangIndex;
			else
				index = 0;

			if( _designImage!=null )
			{
				_designImage.Dispose();
				_designImage = null;
			}
			
			if(_propImage_2.ImageID[index]!=null)
			{
				try
				{					
					ImageManager manager = (ImageManager) DesignerHost.Project.GetManager("ImageManager");
					ImageItem imageItem = manager.GetImageItem(_propImage_2.ImageID[index]);
					if(imageItem==null)
						return;
					// Clone gives the cache its own Image object, so disposing the cache later
					// never disposes the image returned by ConvertImage for this ColorType.
					_designImage = (System.Drawing.Image)imageItem.ConvertImage(ColorType).Clone();
					// Transparency applies only to non-metafile source images, with the key color
					// converted for the same ColorType.
					if( !(imageItem.Image is Metafile) && _propImage_2.UseTransparent) 
					{
						((Bitmap)_designImage).MakeTransparent(ImageProcess.ColorConvert(_propImage_2.TransparentColor, ColorType));
					}
				}
				catch
				{
					_designImage = null;
				}
			}
		}

        /// <summary>
        /// Moves desRect for the chosen alignment within the component, then turns any negative
        /// offset into a source crop. Example: width 100, image 40 and MiddleCenter give X = 50 -
        /// 20 = 30. An image 160 wide gives X = 50 - 80 = -30, so srcRect.X becomes 30 and
        /// desRect.X becomes 0.
        /// </summary>
        private void UpdateImageAlign(ref Rectangle desRect, ref Rectangle srcRect, ContentAlignment Align)
        {
            switch (Align)
            {
                case ContentAlignment.TopLeft:
                    {
                        //这个属性如果使用时,重新计算一下图象的坐标可以保证不变图
                        break;
                    }
                case ContentAlignment.TopCenter:
                    {
                        desRect.X = this.Width / 2 - srcRect.Width / 2;
                        break;
                    }
                case ContentAlignment.TopRight:
                    {
                        desRect.X = this.Width - srcRect.Width;
                        break;
                    }
                case ContentAlignment.MiddleLeft:
                    {
                        desRect.Y = this.Height / 2 - srcRect.Height / 2;
                        break;
                    }
                case ContentAlignment.MiddleCenter:
                    {
                        desRect.X = this.Width / 2 - srcRect.Width / 2;
                        desRect.Y = this.Height / 2 - srcRect.Height / 2;
                        break;
                    }
                case ContentAlignment.MiddleRight:
                    {
                        desRect.X = this.Width - srcRect.Width;
                        desRect.Y = this.Height / 2 - srcRect.Height / 2;
                        break;
                    }
                case ContentAlignment.BottomLeft:
                    {
                        desRect.Y = this.Height - srcRect.Height;
                        break;
                    }
                case ContentAlignment.BottomCenter:
                    {
                        desRect.X = this.Width / 2 - srcRect.Width / 2;
                        desRect.Y = this.Height - srcRect.Height;
                        break;
                    }
                case ContentAlignment.BottomRight:
                    {
                        desRect.X = this.Width - srcRect.Width;
                        desRect.Y = this.Height - srcRect.Height;
                        break;
                    }
            }

            if (desRect.X < 0)
            {
                srcRect.X = Math.Abs(desRect.X);
                desRect.X = 0;
            }

            if (desRect.Y < 0)
            {
                srcRect.Y = Math.Abs(desRect.Y);
                desRect.Y = 0;
            }
        }
		
		#endregion 

		#region override BaseComponent Methods
		/// <summary>
		/// Reports the image IDs of all languages and skips empty slots, so every language's image
		/// counts as referenced.
		/// </summary>
		public override void GetRefImageID( ArrayList output )
		{
			base.GetRefImageID (output);
			for(int i=0;i<_propImage_2.ImageID.Length;i++)
			{
				if(_propImage_2.ImageID[i]!=null)
				{
					output.Add(_propImage_2.ImageID[i]);
				}
			}
		}

		/// <summary>
		/// Releases the cached image before the base class cleanup.
		/// </summary>
		public override void Dispose()
		{
			if(_designImage!=null)
			{
				_designImage.Dispose();
			}
			_designImage = null;
			base.Dispose();
		}

		public override void Refresh()
		{
			UpdateImage();
			base.Refresh();
		}

		#endregion
		#region override SF_Component Methods
		public override void Paint(DrawingEventArgs e)
		{
			Rectangle desRect = new Rectangle(0,0,Width,Height);
			Graphics g = e.Graphics;
			// With no cached image nothing is drawn at runtime, not even the border; in design
			// mode a placeholder is drawn instead.
			if(_designImage==null)
			{
				if(e.DrawMode==DrawMode.Runtime) return;
				Brush brush= new HatchBrush(HatchStyle.Percent05,Color.White,Color.Transparent);
				Pen pen = new Pen(Color.White);
				// Width and height shrink by one because DrawRectangle covers one pixel beyond
				// them, which keeps the outline inside the component.
				desRect.Width -= 1;
				desRect.Height -= 1;
				g.RenderingOrigin = new Point(desRect.X,desRect.Y);
				g.FillRectangle(brush,desRect);
				brush.Dispose();
				brush = new HatchBrush(HatchStyle.Percent05,Color.Black,Color.Transparent);
				// The black hatch starts one pixel off from the white one, shifting its pattern
				// against the white pattern.
				g.RenderingOrigin = new Point(desRect.X+1,desRect.Y+1);
				g.FillRectangle(brush,desRect);
				pen.DashPattern = new float[] { 5, 5, 5, 5 };
				pen.DashStyle = DashStyle.Custom;
				g.DrawRectangle( pen, desRect );
				pen.Color = Color.Black;
				// The dash pattern 5,5,5,5 repeats every 20 units. An offset of 25 shifts it by
				// one dash, so the black dashes fall in the gaps of the white ones.
				pen.DashOffset = 25;
				g.DrawRectangle( pen, desRect );
				pen.Dispose();

				PropBorder.Paint(g,this,new Point(0,0));
				return;
			}

			PixelOffsetMode oldPixelOff = g.PixelOffsetMode;
			g.PixelOffsetMode = PixelOffsetMode.HighQuality;
			Rectangle srcRect = new Rectangle(0,0,_designImage.Width,_designImage.Height);
			// Only Normal size mode with a non-WMF image is drawn at natural size. Each side takes
			// the smaller of the image extent and the component extent, cropping a large image and
			// shrinking the target for a small one. Other modes stretch the whole image into the
			// bounds. Example: a 160-wide centered image in a 100-wide component gets
			// srcRect.Width 100, so source pixels 30 to 129 are drawn.
			if(_propImage_2.SizeMode==SizeModes.Normal&&_designImage.RawFormat.Guid!=ImageFormat.Wmf.Guid)
			{
				UpdateImageAlign(ref desRect,ref srcRect,PropAlign);
				//在不变图的同时要检查一下目标矩形,此可保证能以自身大小画出,而不会出现变形的危险
				if(srcRect.Width<desRect.Width)
				{
					desRect.Width = _designImage.Width;
				}
				else
				{
					srcRect.Width = desRect.Width;
				}
				if(srcRect.Height<desRect.Height)
				{
					desRect.Height = _designImage.Height;
				}
				else
				{
					srcRect.Height = desRect.Height;
				}
			}
			// Metafiles are drawn into desRect without a source rectangle, so no crop applies to
			// them.
			if(_designImage is Metafile)
			{
				g.DrawImage(_designImage,desRect);
			}
			else
			{
				g.DrawImage(_designImage,desRect,srcRect,GraphicsUnit.Pixel);
			}
			g.PixelOffsetMode = oldPixelOff;
			PropBorder.Paint(g,this,new Point(0,0));
		}

		#endregion
		#region override Component class Methods

		public override string GetDefaultName()
		{
			return "Picture";
		}

		public override void FreeResource( )
		{
			if( _designImage!=null )
			{
				_designImage.Dispose();
				_designImage = null;
			}
			base.FreeResource ();
		}

		#endregion

		#region 事件处理

		protected override void OnDisplayColorDepthChanged()
		{
			base.OnDisplayColorDepthChanged ();
			// Rebuilds the cache only if it already exists, because the conversion depends on
			// ColorType. A missing image stays missing until the next Refresh.
			if( _designImage!=null ) 
			{
				UpdateImage();
			}
		}

		#endregion
		
		#region 多语言
		protected override void OnCreateLanguage(int newIndex,int refIndex,string fontName)
		{
			base.OnCreateLanguage (newIndex, refIndex, fontName);
			// A new language copies the reference language's image ID when refIndex is 0 or above.
			if( refIndex >= 0 )					//复制图片ID
			{
				_propImage_2.ImageID[newIndex] = _propImage_2.ImageID[refIndex];
			}
		}
		/// <summary>
		/// Sets only the current language's slot to newID and rebuilds the cache; the other
		/// languages' slots are unchanged.
		/// </summary>
		public override void ChangeImageID(string oldID, string newID)
		{
			int index;
			if(DesignerHost!=null)
				index = DesignerHost.Project.LangIndex;
			else
				index = 0;
			_propImage_2.ImageID[index] = newID;
			UpdateImage();
		}
		#endregion

		#region IAttributeXml 成员

		/// <summary>
		/// Returns a new stream over the embedded attribute XML from GetManifestResourceStream, or
		/// null if that resource is absent.
		/// </summary>
		public Stream GetXml()
		{
			return GetType().Assembly.GetManifestResourceStream("Vallera.DalmeRio.Component.SF_Picture.PictureXml.xml");
		}

		#endregion
	}
}
