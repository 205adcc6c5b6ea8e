/*
 * A button-like component that shows one of several states, each with its own text and optional
 * image, chosen by the integer passed to SetState. FindState maps that integer to a state item by
 * value range, after first turning a single set bit into its position when the state format is
 * BitIndex. UpdateImage runs from Refresh and on colour depth changes, and caches the matching
 * state's image in _surfaceImage. Paint then draws that image together with the background, text,
 * shadow and border. The tags, surface, fonts, shadow, state table and multistage settings are
 * written in a fixed order by OnSaveToStream and read back in the same order by OnLoadFromStream.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Collections;
using System.Runtime.InteropServices;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Design;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Component;

namespace Vallera.DalmeRio.Component
{
	public class SF_MultistageSwitch : SF_Component, IAttributeXml
	{
		private const int VERSION = 1000;
		private Prop_ButtonSurface _propSurface;
		private Prop_MultiFont _propFonts;
		private Prop_Tag _propReadTag;
		private Prop_Tag _propWriteTag;
		private Prop_Shadow _propShadow;
		private MultistageType _propSwitchType;
		private Prop_State_2 _propState;
		private Prop_Multistage _propMultistage;

		/// <summary>
		/// Current state value as set by SetState; zero selects the off colours when painting and
		/// any other value selects the on colours.
		/// </summary>
		private int _stateIndex;
		/// <summary>
		/// Converted image for the current state, owned by this component; it is disposed whenever
		/// it is rebuilt or freed and on Dispose, and is null when no image applies.
		/// </summary>
		private Image _surfaceImage;

		public Prop_ButtonSurface PropSurface
		{
			get
			{
				return this._propSurface;
			}
		}
		public Prop_MultiFont PropFonts
		{
			get
			{
				return this._propFonts;
			}
		}
		public Prop_Tag PropReadTag
		{
			get
			{
				return this._propReadTag;
			}
			set
			{
				this._propReadTag = value;
			}
		}
		public Prop_Tag PropWriteTag
		{
			get
			{
				return this._propWriteTag;
			}
			set
			{
				_propWriteTag = value;
			}
		}
		public Prop_Shadow PropShadow
		{
			get
			{
				return this._propShadow;
			}
			set
			{
				this._propShadow = value;
			}
		}
		public MultistageType PropSwitchType
		{
			get
			{
				return this._propSwitchType;
			}
			set
			{
				this._propSwitchType = value;
			}
		}

		public Prop_State_2 PropState
		{
			get
			{
				return this._propState;
			}
			set
			{
				this._propState = value;
			}
		}
		public Prop_Multistage PropMultistage
		{
			get
			{
				return this._propMultistage;
			}
			set
			{
				this._propMultistage = value;
			}
		}
		/// <summary>
		/// Defaults are surface type 3, a value-based switch type and value-based state lookup;
		/// MouseDown and MouseUp are registered so they appear in the event table.
		/// </summary>
		public SF_MultistageSwitch()
		{
			this._propShadow = new Prop_Shadow();
			this._propWriteTag = new Prop_Tag(SupportDataTypes.All);
			this._propReadTag = new Prop_Tag(SupportDataTypes.All);
			this._propFonts = new Prop_MultiFont();
			this._propSurface = new Prop_ButtonSurface();
			this._propState = new Prop_State_2();
			this._propMultistage = new Prop_Multistage();
			this._propSurface.SurfaceType = 3;
			this._propSwitchType = MultistageType.Value;
			this._propState.StateFormat=StateFormats.Value;

			this.PropEventTable.AddEvent("MouseDown", new Prop_Event("MouseDown"));
			this.PropEventTable.AddEvent("MouseUp", new Prop_Event("MouseUp"));
		}
		public override string GetDefaultName()
		{
			return "MultiStageSwitch";
		}
		public override void Dispose()
		{
			this._propState.Dispose();
			if (_surfaceImage != null)
			{
				_surfaceImage.Dispose();
			}
			_surfaceImage = null;
			base.Dispose();
		}

		#region AttributeIO Members

		/// <summary>
		/// 2001 is the marker that OnLoadFromStream reads as major. It must stay above 2000,
		/// because at that point the loader switches from reading a single Prop_Font to reading a
		/// Prop_MultiFont. The loader mirrors the field order exactly.
		/// </summary>
		protected override void OnSaveToStream(PersistentWriter writer, ComponentPersistentArgs args)
		{
			base.OnSaveToStream(writer, args);
			writer.Write(2001);
			writer.Write((int)this._propSwitchType);
			writer.Write(this._propReadTag.ID);
			writer.Write(this._propWriteTag.ID);
			this._propSurface.SaveToStream(writer, args);
			this._propFonts.SaveToStream(writer, args);
			this._propShadow.SaveToStream(writer, args);
			this._propState.SaveToStream(writer, args);
			this._propMultistage.SaveToStream(writer, args);
		}

		/// <summary>
		/// Streams whose marker is 2000 or less hold one Prop_Font, which is converted into the
		/// multi-language font set.
		/// </summary>
		protected override void OnLoadFromStream(PersistentReader reader, ComponentPersistentArgs args)
		{
			base.OnLoadFromStream (reader, args);
			int major = reader.ReadInt32();
			this._propSwitchType = (MultistageType) reader.ReadInt32();
			this._propReadTag.ID = reader.ReadGuid();
			this._propWriteTag.ID = reader.ReadGuid();
			this._propSurface.LoadFromStream(reader, args);
			if (major <= 2000)
			{
				Prop_Font font=new Prop_Font();
				font.LoadFromStream(reader,args);
				this._propFonts.FromPropFont(font);
			}
			else
			{
				this._propFonts.LoadFromStream(reader, args);
			}
			this._propShadow.LoadFromStream(reader, args);
			this._propState.LoadFromStream(reader, args);
			this._propMultistage.LoadFromStream(reader, args);


			// The two event entries are given their fixed names after loading, which requires both
			// to exist in the loaded table.
			this.PropEventTable.GetEvent("MouseDown").Name = "MouseDown";
			this.PropEventTable.GetEvent("MouseUp").Name = "MouseUp";
		}
		public System.IO.Stream GetXml()
		{
			return this.GetType().Assembly.GetManifestResourceStream(@"Vallera.DalmeRio.Component.SF_MultistageSwitch.ButtonXml.xml");
		}
		#endregion

		#region ...Private Method...
		/// <summary>
		/// In BitIndex format the state must have exactly one bit set, and it is replaced by that
		/// bit's position: 8 becomes 3, while 0 or 6 returns null. The result is then matched
		/// against each item's inclusive MinValue to MaxValue range, and the first match in list
		/// order wins. With no match, null is returned.
		/// </summary>
		private Prop_StateItem_2 FindState(int state)
		{
			int index;
			if (this.PropState.StateFormat == StateFormats.BitIndex)
			{
				if (state == 0)
				{
					return null;
				}
				for (index = 0; index < 32; index++)
				{
					if ((state>>index & 1) != 0)
					{
						int test = state & ~(1<<index);
						if (test != 0)
						{
							return null;
						}
						state = index;
						break;
					}
				}
			}

			foreach (Prop_StateItem_2 item in this._propState.States)
			{
				if (item.MinValue <= (long) state && item.MaxValue >= (long) state)
				{
					return item;
				}
			}
			return null;
		}
		/// <summary>
		/// The old image is always disposed first. So when no state matches, there is no designer
		/// host, the current language has no image ID, or the ImageManager lacks the item, no image
		/// is cached. WMF images are not cached either, so they are not drawn.
		/// </summary>
		private void UpdateImage()
		{
			int langIndex;
			if (this.DesignerHost != null)
				langIndex = this.DesignerHost.Project.LangIndex;
			else
				langIndex = 0;

			if (_surfaceImage != null)
			{
				this._surfaceImage.Dispose();
				this._surfaceImage = null;
			}
			Prop_StateItem_2 item = this.FindState(this._stateIndex);
			if (item == null || this.DesignerHost == null)
			{
				return;
			}
			if (item.Image.ImageID[langIndex] != null) 	
			{
				// DesignerHost is known to be set here; the method returned above when it was not.
				Vallera.DalmeRio.Project.ImageManager imageMgr = (ImageManager) this.DesignerHost.Project.GetManager("ImageManager");
				Vallera.DalmeRio.Project.ImageItem iitem = imageMgr.GetImageItem(item.Image.ImageID[langIndex]);
					
				if (iitem == null)
					return;
					
				if (iitem.Image.RawFormat.Guid != ImageFormat.Wmf.Guid)
				{
					// The clone is the object that _surfaceImage owns and later disposes.
					this._surfaceImage = (Image) iitem.ConvertImage(this.ColorType).Clone();
					if (item.Image.UseTransparent)
					{
						((Bitmap) this._surfaceImage).MakeTransparent(ImageProcess.ColorConvert(item.Image.TransparentColor, this.ColorType));
					}
				}
			}
		}
		/// <summary>
		/// The background fill and the text rectangle cover the full component size from origin.
		/// The shadow copy is drawn first, shifted by the shadow offsets, so the main text lands on
		/// top of it.
		/// </summary>
		private void DrawText(Graphics g, Prop_Text text, Point origin)
		{
			int langIndex = 0;
			if (!text.BackTransparent)
			{
				Brush brushBack = new SolidBrush(ImageProcess.ColorConvert(text.BackColor, this.ColorType));
				g.FillRectangle(brushBack, origin.X, origin.Y, Width,Height);
				brushBack.Dispose();
			}
			if(this.DesignerHost != null)
				langIndex = this.DesignerHost.Project.LangIndex;

			string txt = text.Text[langIndex];
			Font font=this._propFonts.Fonts[langIndex];
			ContentAlignment align = this._propFonts.Align;
			Rectangle tarRect = new Rectangle(origin.X,origin.Y, Width,Height);
			if (this._propShadow.IsUse)
			{
				Rectangle shadowRect = new Rectangle(tarRect.Left + this._propShadow.Offset_X, tarRect.Top + this._propShadow.Offset_Y, tarRect.Width, tarRect.Height);
				PartPainter.DrawText(g, txt, font, shadowRect, align, this._propShadow.ShadowColor, this.ColorType);
			}			
			PartPainter.DrawText(g, txt, font, tarRect, align, text.ForeColor, this.ColorType);
		}
		/// <summary>
		/// In Normal size mode the image keeps its pixel size and is centred: with Width 100 and an
		/// image 40 wide, X is 50 - 20 = 30. Other size modes stretch it to the whole component
		/// rectangle. PixelOffsetMode is restored afterwards so later drawing on the same Graphics
		/// is unaffected.
		/// </summary>
		public void DrawImageSurface(Graphics g, Prop_StateItem_2 item, Point origin)
		{
			Rectangle tarRect = new Rectangle(origin.X, origin.Y, Width, Height);

			if(this._surfaceImage == null)
				return;

			Rectangle sRect = new Rectangle(0,0,this._surfaceImage.Width, this._surfaceImage.Height);
			if (item.Image.SizeMode == SizeModes.Normal)
			{
				tarRect.X = origin.X + Width/2 - this._surfaceImage.Width/2;
				tarRect.Y = origin.Y + Height/2 - this._surfaceImage.Height/2;
				tarRect.Width = this._surfaceImage.Width;
				tarRect.Height = this._surfaceImage.Height;
			}
			PixelOffsetMode oldMode = g.PixelOffsetMode;
			g.PixelOffsetMode = PixelOffsetMode.HighQuality;
			g.DrawImage(this._surfaceImage, tarRect, sRect, GraphicsUnit.Pixel);
			g.PixelOffsetMode = oldMode;
		}
		#endregion

		/// <summary>
		/// Only the value is stored; the cached image follows the new state once Refresh or a
		/// colour depth change calls UpdateImage.
		/// </summary>
		public override void SetState(int index)
		{
			this._stateIndex = index;
		}
		public override void Paint(DrawingEventArgs e)
		{
			Graphics g = e.Graphics;
			Point origin = new Point(0,0);

			// Surface types above zero get a flat fill with the first on or off colour.
			if (this._propSurface.SurfaceType > 0)
			{
				Color backColor;
				if (this._stateIndex != 0)
					backColor = ImageProcess.ColorConvert(this.PropSurface.OnColor[0], this.ColorType);
				else
					backColor = ImageProcess.ColorConvert(this.PropSurface.OffColor[0], this.ColorType);
				Brush brushBack = new SolidBrush(backColor);
				g.FillRectangle(brushBack, new Rectangle(origin, this._Size));
				brushBack.Dispose();
			}

			// When no state matches, a new default item is used so that the text drawing still
			// gets a Prop_Text.
			Prop_StateItem_2 sItem = this.FindState(this._stateIndex);
			if (sItem == null)
				sItem = new Prop_StateItem_2();

			this.DrawImageSurface(g, sItem, origin);
			this.DrawText(g, sItem.Text, origin);

			// Border colours are converted on a copy, so painting leaves the stored surface
			// colours as they are.
			Color[] borderColor;
			if (this._stateIndex != 0)
			{
				borderColor = new Color[PropSurface.OnColor.Length];
				this.PropSurface.OnColor.CopyTo(borderColor,0);
				for (int i = 0; i < borderColor.Length; i++)
					borderColor[i] = ImageProcess.ColorConvert(borderColor[i],this.ColorType);
			}
			else
			{
				borderColor = new Color[PropSurface.OffColor.Length];
				this.PropSurface.OffColor.CopyTo(borderColor,0);
				for (int i = 0; i < borderColor.Length; i++)
					borderColor[i] = ImageProcess.ColorConvert(borderColor[i],this.ColorType);
			}
			// The border is skipped when the surface type is 0 and an image is cached. With type 0
			// and no image, it is drawn only outside Runtime mode, so an empty switch stays
			// visible in the designer.
			if (_propSurface.SurfaceType != 0 || _surfaceImage == null)
			{
				if (this._propSurface.SurfaceType == 0 && this._surfaceImage == null && e.DrawMode == DrawMode.Runtime)
					return;
				DrawButtonBorder.DrawBorder(g, this._propSurface.SurfaceType, new Rectangle(origin,this._Size), Convert.ToBoolean(this._stateIndex), borderColor);
			}
		}
		/// <summary>
		/// Resets both the button state and the state value to zero, so the next paint uses the off
		/// colours until SetState is called again.
		/// </summary>
		public override void FreeResource()
		{
			if (this._surfaceImage != null)
			{
				this._surfaceImage.Dispose();
				this._surfaceImage = null;
			}
			this.PropSurface.ButtonState = 0;
			this._stateIndex = 0;
			base.FreeResource();
		}
		public override void Refresh()
		{
			this.UpdateImage();
			base.Refresh();
		}
		/// <summary>
		/// Stored colours are converted in place, so each depth change converts the result of the
		/// previous one. The loop indexes OnColor by OffColor's length, so the two arrays must be
		/// equally long. The image is rebuilt only if one was cached.
		/// </summary>
		protected override void OnDisplayColorDepthChanged()
		{
			base.OnDisplayColorDepthChanged ();

			if(_surfaceImage != null)
				this.UpdateImage();
			this._propShadow.ShadowColor = ImageProcess.ColorConvert(this._propShadow.ShadowColor,this.ColorType);
			this._propSurface.BackColor = ImageProcess.ColorConvert(this._propSurface.BackColor,this.ColorType);
			for (int i = 0; i < this._propSurface.OffColor.Length;i++)
			{
				this._propSurface.OffColor[i] = ImageProcess.ColorConvert(this._propSurface.OffColor[i],this.ColorType);
				this._propSurface.OnColor[i] = ImageProcess.ColorConvert(this._propSurface.OnColor[i],this.ColorType);
			}
			foreach(Prop_StateItem_2 item in _propState.States)
			{
				item.Text.BackColor = ImageProcess.ColorConvert(item.Text.BackColor,this.ColorType);
				item.Text.ForeColor = ImageProcess.ColorConvert(item.Text.ForeColor,this.ColorType);
			}
		}

		/// <summary>
		/// Read requests add only the read tag and Write requests only the write tag; any other
		/// type adds both.
		/// </summary>
		public override void EnumerateTag(Vallera.DalmeRio.EnumerateTagType type, ArrayList output)
		{
			base.EnumerateTag (type, output);
			if(type != EnumerateTagType.Read)
				output.Add(this.PropWriteTag.ID);
			if(type != EnumerateTagType.Write)
				output.Add(this.PropReadTag.ID);
		}

		/// <summary>
		/// Only variable searches are handled. Each tag whose ID text equals the search value adds
		/// one result, labelled by resource strings "1" and "2" for read and write, so a tag used
		/// for both yields two results.
		/// </summary>
		public override void Search(SearchArgument e, System.Collections.ArrayList outputList)
		{
			base.Search (e, outputList);
			if (e.Type != SearchType.Variable)
				return;
			IResourceService resService = (IResourceService) ServiceManager.GetService("ResourceService");
			System.Resources.ResourceManager resManager = resService.CreateResourceManager("Search.Component.SF_MultistageSwitch");
					
			if (this.PropReadTag.ID.ToString() == e.Value)
			{
				outputList.Add(new SearchResultItem(this, this.Name, "", resManager.GetString("1")));
			}
			if(this.PropWriteTag.ID.ToString() == e.Value)
			{
				outputList.Add(new SearchResultItem(this, this.Name, "", resManager.GetString("2")));
			}
			resManager.ReleaseAllResources();
		}

		/// <summary>
		/// Reports every non-null image ID of every state in every language, so the same ID can
		/// appear more than once.
		/// </summary>
		public override void GetRefImageID(ArrayList output)
		{
			base.GetRefImageID (output);
			foreach(Prop_StateItem_2 item in this.PropState.States)
			{
				for (int i = 0; i < item.Image.ImageID.Length;i++)
				{
					if (item.Image.ImageID[i] != null)
						output.Add(item.Image.ImageID[i]);
				}
				
			}
		}

		/// <summary>
		/// With a reference language, the new language gets the reference font's size and style
		/// under the new font name, and each state's image ID and text are copied. Without one, it
		/// gets a 12-point font and nothing is copied.
		/// </summary>
		protected override void OnCreateLanguage(int newIndex, int refIndex, string fontName)
		{
			base.OnCreateLanguage (newIndex, refIndex, fontName);
			if (refIndex >= 0)
			{
				this.PropFonts.Fonts[newIndex] = new Font(fontName, this.PropFonts.Fonts[refIndex].Size, this.PropFonts.Fonts[refIndex].Style);
				foreach (Prop_StateItem_2 item in PropState.States)
				{
					item.Image.ImageID[newIndex] = item.Image.ImageID[refIndex];
					item.Text.Text[newIndex] = item.Text.Text[refIndex];
				}
			}
			else
			{
				this.PropFonts.Fonts[newIndex] = new Font(fontName, 12);
			}
		}

		/// <summary>
		/// Produces two lines, read then write, each naming the linked variable or left blank when
		/// that variable isn't found; without a designer host, the hint is empty.
		/// </summary>
		public override string GetHint()
		{
			string msg = "";
			if(this.DesignerHost != null)
			{
				VariableManager mgr =(VariableManager) this.DesignerHost.Project.GetManager("VariableManager");
				Variable v = mgr.GetVariable(this.PropReadTag.ID);
				if(v != null)
					msg = "Read: " + v.Name;
				else
					msg = "Read: ";

				v = mgr.GetVariable(this.PropWriteTag.ID);
				if(v != null)
					msg=msg + "\r\nWrite: " + v.Name;
				else
					msg = msg + "\r\nWrite: ";
			}
			return msg;
		}
	}
}
