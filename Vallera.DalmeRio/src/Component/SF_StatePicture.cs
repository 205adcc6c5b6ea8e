/*
 * A component that shows one of several state items, each with a per-language image and text,
 * chosen by the value passed to SetState. Paint rebuilds a design image from the ImageManager
 * through UpdateImage and FindState, draws it aligned or cropped, then draws text with an optional
 * shadow and the border. Saving writes format 2002 after the base data, and loading also accepts
 * older formats. The remaining overrides report the read tag, referenced images, search hits and
 * hints to the designer.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Service;


namespace Vallera.DalmeRio.Component
{
	public class SF_StatePicture : SF_Component, IAttributeXml
	{
		private const int VERSION = 1001;
		private Prop_State_2 _propState;
		private Prop_Tag _propReadTag;
		private Prop_MultiFont _propFonts;
		private Prop_Shadow _propShadow;
		/// <summary>
		/// Rebuilt at the start of each Paint and disposed at its end, so it only lives for one
		/// paint call.
		/// </summary>
		private Image _designImage;
		/// <summary>
		/// Raw value from SetState. FindState maps it to a state item, while DrawTextBackColor and
		/// Paint's size-mode check use it directly as a list index.
		/// </summary>
		private int _stateIndex = 0;

		public Prop_State_2 PropState
		{
			get
			{
				return _propState;
			}
		}
		public Prop_Tag PropReadTag
		{
			get
			{
				return _propReadTag;
			}
		}
		public Prop_MultiFont PropFonts
		{
			get
			{
				return _propFonts;
			}
		}
		
		public Prop_Shadow PropShadow
		{
			get
			{
				return _propShadow;
			}
		}

		//使用StringFormat文字对齐方式一样，但是应该不效率
		StringFormat _sf = new StringFormat();

		public SF_StatePicture()
		{
			_propState = new Prop_State_2();
			_propFonts = new Prop_MultiFont();
			_propShadow = new Prop_Shadow();
			_propReadTag = new Prop_Tag(SupportDataTypes.All);
			_propFonts.Align = ContentAlignment.MiddleCenter;
		}

		


		/// <summary>
		/// 保存到Stream里
		/// </summary>
		protected override void OnSaveToStream(PersistentWriter writer, ComponentPersistentArgs args)
		{
			base.OnSaveToStream(writer, args);
			// Written in the order OnLoadFromStream reads it back: read tag ID, states,
			// multi-language fonts, shadow.
			writer.Write(2002);			//保存版本号
			writer.Write(this._propReadTag.ID);					//保存读取数据的id
			this._propState.SaveToStream(writer, args);			//保存属性		
			this._propFonts.SaveToStream(writer, args);			//保存字体属性		
			this._propShadow.SaveToStream(writer,args);			//保存阴影属性		
		}

		/// <summary>
		/// 从Stream里加载
		/// </summary>
		protected override void OnLoadFromStream(PersistentReader reader, ComponentPersistentArgs args)
		{
			base.OnLoadFromStream(reader, args);

			int version = reader.ReadInt32();		//读取版本号
			_propReadTag.ID = reader.ReadGuid();
			_propState.LoadFromStream(reader, args);
			// Formats up to 2000 end after the states, so fonts and shadow keep their constructor
			// defaults. Format 2001 held a single font, which is converted to the multi-font
			// property; its alignment is copied onto each state's text, and image alignment is
			// forced to MiddleCenter.
			if (version > 2000)
			{
				if (version <= 2001)
				{
					//兼容老的格式

					Prop_Font font = new Prop_Font();
					font.LoadFromStream(reader, args);
					_propFonts.FromPropFont(font);

					foreach (Prop_StateItem_2 item in _propState.States)
					{
						item.TextAlign = _propFonts.Align;

						//这里做了强行修改
						item.ImageAlign = ContentAlignment.MiddleCenter;
					}
				}
				else
				{
					_propFonts.LoadFromStream(reader, args);
				}
				_propShadow.LoadFromStream(reader, args);
			}
		}

		/// <summary>
		/// In Boolean format the value is a bit mask that must have exactly one bit set, and that
		/// bit's position becomes the state: 8 gives 3, while 0 or 6 give null. The result is the
		/// first state item whose MinValue..MaxValue range holds the value, or null.
		/// </summary>
		private Prop_StateItem_2 FindState(int state)
		{
			if (this.PropState.StateFormat == StateFormats.Boolean)
			{
				if (state == 0)
					return null;

				for (int i = 0; i < 32; i++)
				{
					if (((state >> i) & 0x1) != 0)
					{
						int value = state & (~(1 << i));
						if (value != 0)
							return null;
						state = i;
						break;
					}
				}
			}

			foreach (Prop_StateItem_2 item in this._propState.States)
			{
				if (item.MinValue <= state && item.MaxValue >= state)
				{
					return item;
				}
			}

			return null;
		}


		private void UpdateImage(IProject project)
		{
			if (project == null)
				return;
			int curLanaguageIndex = project.LangIndex;
			Prop_StateItem_2 state = FindState(_stateIndex);

			if (_designImage != null)
			{
				_designImage.Dispose();
				_designImage = null;
			}

			if (state == null)
				return;

			// Only the current language's image ID is used; an ID the ImageManager cannot find
			// leaves no design image.
			if (state.Image.ImageID[curLanaguageIndex] != null)
			{
				ImageManager imageManager = (ImageManager)project.GetManager("ImageManager");
				ImageItem item = imageManager.GetImageItem(state.Image.ImageID[curLanaguageIndex]);

				if (item == null)
				{
					return;
				}

				// WMF images are not copied, so Paint handles them as if there were no image.
				// Other images are converted to the component's color type and cloned, and the
				// clone is what Paint later disposes.
				if (item.Image.RawFormat.Guid != ImageFormat.Wmf.Guid)
				{
					_designImage = (Image)item.ConvertImage(ColorType).Clone();
					if (state.Image.UseTransparent)
					{
						((Bitmap)_designImage).MakeTransparent(ImageProcess.ColorConvert(state.Image.TransparentColor, ColorType));
					}
				}
			}
		}

		//画文字的背景色
		private void DrawTextBackColor(Graphics g, Point origin)
		{
			// Fills the whole control with the state's text back color unless it is transparent. A
			// _stateIndex outside the States list draws nothing.
			if (this._propState.States.Count <= this._stateIndex || this._stateIndex < 0)
				return;
			Prop_StateItem_2 item = (Prop_StateItem_2)this._propState.States[this._stateIndex];
			if (item.Text.BackTransparent)
				return;
			Brush brush = new SolidBrush(ImageProcess.ColorConvert(item.Text.BackColor, this.ColorType));
			g.FillRectangle(brush, origin.X, origin.Y, this.Width, this.Height);
			brush.Dispose();
		}

		/// <summary>
		/// 获得当前使用的语言环境
		/// </summary>
		private int GetLanguageIndex()
		{
			if (this.DesignerHost != null)
				return this.DesignerHost.Project.LangIndex;
			return 0;
		}

		private void DrawText(Graphics g, Point Orign)
		{
			Prop_StateItem_2 state = null;
			int curLanaguageIndex = this.GetLanguageIndex();
			
			//寻找状态
			state = FindState(_stateIndex);
			// An unmatched state falls back to a new default item, so text, color and alignment
			// are still read from an item.
			if (state == null)
				state = new Prop_StateItem_2();

			//绘制文字
			string Text = state.Text.Text[curLanaguageIndex];
			// A border takes 2 pixels on each side, so the text rectangle loses 4 in width and
			// height.
			Rectangle rect = new Rectangle(Orign.X, Orign.Y, Width, Height);
			
			//如果存在边框
			if (PropBorder.BorderStyle > 0)
			{
				//边框的大小是2，如果有边框的话，
				rect.X += 2;
				rect.Y += 2;
				rect.Width -= 4;
				rect.Height -= 4;
			}

			//添加阴影
			if (this._propShadow.IsUse)
			{
				// The shadow copy is drawn first at the shadow offset, so the main text drawn next
				// lands on top of it.
				Rectangle shaow = new System.Drawing.Rectangle(rect.Left + this._propShadow.Offset_X, rect.Top + this._propShadow.Offset_Y,
					rect.Width, rect.Height);  //text shadow
				PartPainter.DrawText(g, Text, _propFonts.Fonts[curLanaguageIndex], shaow, state.TextAlign,
					this._propShadow.ShadowColor, this.ColorType);
			} 
			PartPainter.DrawText(g, Text, _propFonts.Fonts[curLanaguageIndex], rect, state.TextAlign,
				state.Text.ForeColor, this.ColorType);
		}

		/// <summary>
		/// Positions the image for the given alignment; TopLeft and unlisted values keep the
		/// origin. A negative offset means the image is larger than the control, so the source
		/// rectangle shifts instead to crop it. For example, a 140-pixel-wide image centred in a
		/// 100-pixel control gives X = 50 - 70 = -20, so the source starts at 20 and the
		/// destination at 0.
		/// </summary>
		private void UpdateImageAlign(ref Rectangle desRect, ref Rectangle srcRect, ContentAlignment Align)
		{
			switch (Align)
			{
				case ContentAlignment.TopCenter:
					desRect.X = Width / 2 - srcRect.Width / 2;
					break;
				case ContentAlignment.TopRight:
					desRect.X = Width - srcRect.Width;
					break;
				case ContentAlignment.MiddleLeft:
					desRect.Y = Height / 2 - srcRect.Height / 2;
					break;
				case ContentAlignment.MiddleCenter:
					desRect.X = Width / 2 - srcRect.Width / 2;
					desRect.Y = Height / 2 - srcRect.Height / 2;
					break;
				case ContentAlignment.MiddleRight:
					desRect.X = Width - srcRect.Width;
					desRect.Y = Height / 2 - srcRect.Height / 2;
					break;
				case ContentAlignment.BottomLeft:
					desRect.Y = Height - srcRect.Height;
					break;
				case ContentAlignment.BottomCenter:
					desRect.X = Width / 2 - srcRect.Width / 2;
					desRect.Y = Height - srcRect.Height;
					break;
				case ContentAlignment.BottomRight:
					desRect.X = Width - srcRect.Width;
					desRect.Y = Height - srcRect.Height;
					break;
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

		public override void SetState(int index)
		{
			_stateIndex = index;
		}

		public override void Paint(DrawingEventArgs e)
		{
			Graphics g = e.Graphics;

			Point Orign = new Point(0,0);

			Rectangle desRect = new Rectangle(Orign.X, Orign.Y, Width, Height);

			UpdateImage(e.Project);
			
			DrawTextBackColor(g, Orign);	//画文字背景色

			//添加设计时的显示
			if (_designImage == null)
			{
				//如果不是设计器样式
				if (e.DrawMode == DrawMode.Runtime)
					return;

				// Without an image, the designer draws a placeholder of two 5 percent hatches, in
				// white and black, offset by one pixel, followed by a dashed outline. At runtime
				// only the text back color has been drawn by this point.
				Brush brush = new HatchBrush(System.Drawing.Drawing2D.HatchStyle.Percent05,
					Color.White, Color.Transparent);
				Pen pen = new Pen(Color.White);

				// Shrunk by one because DrawRectangle covers Width + 1 pixels, which keeps the
				// outline inside the control.
				desRect.Width -= 1;
				desRect.Height -= 1;
				g.RenderingOrigin = new Point(desRect.X, desRect.Y);
				g.FillRectangle(brush, desRect);
				brush.Dispose();

				brush = new HatchBrush(HatchStyle.Percent05,
						Color.Black, Color.Transparent);
				g.RenderingOrigin = new Point(desRect.X + 1, desRect.Y + 1);
				g.FillRectangle(brush, desRect);

				pen.DashPattern = new float[] { 5.0f, 5.0f, 5.0f, 5.0f };
				pen.DashStyle = DashStyle.Custom;
				g.DrawRectangle(pen, desRect);

				pen.Color = Color.Black;
				// The dash pattern repeats every 20 pixels, so an offset of 25 shifts the black
				// dashes by 5 into the white gaps.
				pen.DashOffset = 25;
				g.DrawRectangle(pen, desRect);

				DrawText(g, Orign);	//画文字
				
				pen.Dispose();
				PropBorder.Paint(g, this, Orign);	//最后画边框

				return;
			}

			
			//从图片中取一个矩形，图片中被选中部分
			Rectangle imgRect = new Rectangle(0, 0, _designImage.Width, _designImage.Height);
			
			//寻找状态
			if (_propState.States.Count > _stateIndex && _stateIndex >=0)
			{
				Prop_StateItem_2 st = (Prop_StateItem_2)_propState.States[_stateIndex];
				// In Normal size mode the image keeps its own size: a smaller image shrinks the
				// destination, and a larger one is clipped through the source rectangle. In the
				// 140-pixel example the source ends up spanning 20 to 120. In other modes, or with
				// an out-of-range index, the whole image is stretched to the control.
				if (st.Image.SizeMode == SizeModes.Normal)
				{
					UpdateImageAlign(ref desRect, ref imgRect, st.ImageAlign);

					if (imgRect.Width < desRect.Width)
					{
						desRect.Width = _designImage.Width;
					}
					else
					{
						imgRect.Width = desRect.Width;
					}
					if (imgRect.Height < desRect.Height)
					{
						desRect.Height = _designImage.Height;
					}
					else
					{
						imgRect.Height = desRect.Height;
					}
				}
			}

			PixelOffsetMode oldMode = g.PixelOffsetMode;
			g.PixelOffsetMode = PixelOffsetMode.HighQuality;
			g.DrawImage(_designImage, desRect, imgRect, GraphicsUnit.Pixel);
			g.PixelOffsetMode = oldMode;

			//绘制文字
			DrawText(g, Orign);
			PropBorder.Paint(g, this, Orign);

			if (_designImage != null)
			{
				_designImage.Dispose();
				_designImage = null;
			}
		}

		public override string GetDefaultName()
		{
			return "StatePicture";
		}

		public override void FreeResource()
		{
			if (_designImage != null)
			{
				_designImage.Dispose();
				_designImage = null;
			}
			base.FreeResource();
		}

		/// <summary>
		/// Converts every state's text colors in place to the new color type.
		/// </summary>
		protected override void OnDisplayColorDepthChanged()
		{
			base.OnDisplayColorDepthChanged();
			foreach (Prop_StateItem_2 item in this._propState.States)
			{
				item.Text.BackColor = ImageProcess.ColorConvert(item.Text.BackColor, this.ColorType);
				item.Text.ForeColor = ImageProcess.ColorConvert(item.Text.ForeColor, this.ColorType);
			}
		}

		public override void Refresh()
		{
			base.Refresh();
		}

		protected override void OnCreateLanguage(int newIndex, int refIndex, string fontName)
		{
			base.OnCreateLanguage(newIndex, refIndex, fontName);
			// A new language copies the reference font's size and style under the new font name,
			// along with each state's image ID and text. Without a reference, it gets a 12-point
			// font and the states are left as they are.
			if (refIndex >= 0)
			{
				 _propFonts.Fonts[newIndex] = new Font(fontName, _propFonts.Fonts[refIndex].Size, _propFonts.Fonts[refIndex].Style);
				foreach (Prop_StateItem_2 item in _propState.States)
				{
					item.Image.ImageID[newIndex] = item.Image.ImageID[refIndex];
					item.Text.Text[newIndex] = item.Text.Text[refIndex];
				}
			}
			else
			{
				_propFonts.Fonts[newIndex] = new Font(fontName, 12);
			}

		}

		#region IAttributeXml 成员

		public Stream GetXml()
		{
			return this.GetType().Assembly.GetManifestResourceStream("Vallera.DalmeRio.Component.SF_StatePicture.StatePictureXml.xml");
		}

		#endregion

		public override void EnumerateTag(EnumerateTagType type,ArrayList output)
		{
			base.EnumerateTag(type,  output);
			// The read tag is reported for every enumeration type except Write.
			if (type != EnumerateTagType.Write)
			{
				output.Add(_propReadTag.ID);
			}
		}

		public override void Search(SearchArgument e, ArrayList outputList)
		{
			base.Search(e, outputList);
			if (e.Type != SearchType.Variable) return;
			IResourceService resService = 
				(IResourceService)ServiceManager.GetService("ResourceService");
			System.Resources.ResourceManager res = 
				resService.CreateResourceManager("Search.Component.SF_StatePicture");
			// A search value matches when it equals the read tag's Guid text.
			if (PropReadTag.ID.ToString() == e.Value)
			{
				outputList.Add(new SearchResultItem(this,Name,"",res.GetString("1")));
			}
			res.ReleaseAllResources();
		}

		public override void GetRefImageID(ArrayList output)
		{
			base.GetRefImageID(output);
			foreach(Prop_StateItem_2 item in this.PropState.States)
			{
				// Every non-null image ID of every state and language is added without removing
				// duplicates.
				for(int i=0;i<item.Image.ImageID.Length;i++)
				{
					if(item.Image.ImageID[i]!= null)
					{
						output.Add(item.Image.ImageID[i]);
					}
				}
			}
		}
		public override string GetHint()
		{
			// Empty outside a designer. In a designer it shows the read variable's name, or only
			// the prefix when the ID is not found.
			string answer="";
			if(this.DesignerHost!=null)
			{
				VariableManager varManager = 
					(VariableManager)this.DesignerHost.Project.GetManager("VariableManager");
				Variable var = varManager.GetVariable(_propReadTag.ID);
				if(var!=null)
				{
					answer = "Read: "+var.Name;
				}
				else
				{
					answer = "Read: ";
				}
			}
			return answer;
		}
	}
}
