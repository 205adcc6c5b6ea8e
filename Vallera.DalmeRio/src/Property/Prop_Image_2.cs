/*
 * Replaces embedded images with names of images kept in the project's ImageManager, alongside the
 * transparent colour, its flag and a size mode. ConvertFrom turns a Prop_Image into this form: it
 * reuses a managed image that compares equal, or adds a new one under a unique name. The object
 * persists through ISerializable or the PersistentWriter stream, and both paths treat an empty
 * name and null as the same empty slot. Clone copies the name array, so both objects refer to the
 * same managed images.
 */
namespace Vallera.DalmeRio.Property
{
	using System;
	using System.Drawing;
	using System.Drawing.Imaging;
	using System.Runtime.Serialization;
	using Vallera.DalmeRio.Project;

/// <summary>
	///圖片屬性 v2.0
	/// </summary>
	[Serializable] 
	public class Prop_Image_2 : ISerializable , ICloneable, IPersistentObject
	{   
		/// <summary>
		/// 透明色
		/// </summary>
		public Color    TransparentColor  = Color.Black;

		/// <summary>
		/// 透明色是否生效
		/// </summary>
		public bool     UseTransparent = false;

		/// <summary>
		/// 圖片ID
		/// </summary>
		public string[] ImageID = new string[10];

		/// <summary>
		/// 自動尺寸設定 
		/// </summary>
		public SizeModes  SizeMode = SizeModes.Normal;
		

		public Prop_Image_2()
		{
    
		}

		/// <summary>
		/// src.Image must not have more slots than ImageID, since both are indexed by the same
		/// position; slots whose source image is null keep their current ID.
		/// </summary>
		public void ConvertFrom(Prop_Image src, IProject project)
		{
			ImageManager im = (ImageManager) project.GetManager("ImageManager");
			ImageItem[] imageSource = im.GetImageItems();
			TransparentColor = src.TransparentColor;
			UseTransparent = src.UseTransparent;
			SizeMode = src.SizeMode;
			for(int i=0; i < src.Image.Length; i++)
			{
				if(src.Image[i] != null)
				{
					ImageProcess.CalculateMD5(src.Image[i]);
					bool found = false;

					foreach(ImageItem item in imageSource)
					{
						// Both images are cast to Bitmap, so an image of another type in either
						// place throws InvalidCastException; the first matching item wins.
						if(ImageProcess.ImageCompare((Bitmap)(item.Image), (Bitmap)(src.Image[i]) ))
						{
							ImageID[i] = item.Name;
							found = true;
							break;
						}
					}

					if(!found)
					{
						int cnt = 0;
						string name = "pic";
						string ext = "";
						
						// Only BMP and JPEG get an extension; any other format yields a name
						// without one.
						if(src.Image[i].RawFormat.Guid == ImageFormat.Bmp.Guid)
							ext = ".bmp";
						else if(src.Image[i].RawFormat.Guid == ImageFormat.Jpeg.Guid)
							ext = ".jpg";

						// Counts up until a free name is found: with pic00000.bmp and pic00001.bmp
						// present, cnt stops at 2 and the name becomes pic00002.bmp.
						for(;im.Exists(name + cnt.ToString("D5") + ext);cnt++);
						name = name + cnt.ToString("D5") + ext;
						System.IO.MemoryStream stream = new System.IO.MemoryStream();
						src.Image[i].Save(stream, src.Image[i].RawFormat);
						stream.Position = 0;
						// The stream is passed to the new item and left open, as Image.FromStream
						// needs it for the image's lifetime.
						ImageItem it = new ImageItem(name, Image.FromStream(stream), stream, true);
						im.Add(it);
						ImageID[i] = name;

						// Refreshing the list lets later slots holding the same image match the
						// item just added, instead of adding it a second time.
						imageSource = im.GetImageItems();
					}

				}
			}
		}
		
	#region ISerializable 成員

		public Prop_Image_2(SerializationInfo info, StreamingContext context)
		{
			TransparentColor  = Color.Black;
			UseTransparent = false;
			ImageID = new string[10];
			SizeMode = SizeModes.Normal;

			int version = info.GetInt32("Version");
			TransparentColor = (Color)info.GetValue("TransparentColor", typeof(Color));
			UseTransparent = (bool)info.GetValue("UseTransparent", typeof(bool));
			SizeMode = (SizeModes)info.GetValue("SizeMode", typeof(SizeModes));

			int count = info.GetInt32("Image_Count");
			// The array takes the stored count rather than staying at ten slots.
			this.ImageID = new string[count];
			for(int i=0; i<count;i++)
			{
				this.ImageID[i] = info.GetString("Image_" + i);
				if(this.ImageID[i] == "")
					this.ImageID[i] = null; 
			}
		}
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			int version = 1000;
			info.AddValue("Version", version );

			info.AddValue("TransparentColor", TransparentColor);
			info.AddValue("UseTransparent", UseTransparent);
			info.AddValue("SizeMode", SizeMode);
			info.AddValue("Image_Count", ImageID.Length);

			for(int i=0; i<ImageID.Length;i++)
			{
				info.AddValue("Image_" + i, ImageID[i] );
			}
		}


		#endregion

		#region ICloneable 成員

		public object Clone()
		{
			Prop_Image_2 prop = new Prop_Image_2();

			prop.SizeMode = this.SizeMode;
			prop.TransparentColor = this.TransparentColor;
			prop.UseTransparent = this.UseTransparent;

			prop.ImageID = new string[this.ImageID.Length];
			this.ImageID.CopyTo(prop.ImageID, 0);
			
			return prop;
		}

		#endregion

		#region IPersistentObject 成員

		public void LoadFromStream(PersistentReader reader, PersistentArgs args)
		{
			reader.ReadInt32(); // 版本號碼，目前沒有用到

			TransparentColor = reader.ReadColor();
			UseTransparent = reader.ReadBoolean();
			SizeMode = (SizeModes)reader.ReadInt32();

			//這個是圖片個數
			reader.ReadInt32();
			// The stored count is skipped and exactly ImageID.Length names are read.
			for( int idx = 0; idx<ImageID.Length; idx++ )
			{
				ImageID[ idx ] = reader.ReadString();
				if(ImageID[idx] == "")
					ImageID[idx] = null;
			}
		}

		public void SaveToStream(PersistentWriter writer, PersistentArgs args)
		{
			writer.Write(2000);

			writer.Write( TransparentColor );
			writer.Write( UseTransparent );
			writer.Write( (int)SizeMode );

			//這個是圖片個數
			writer.Write( ImageID.Length );
			for( int idx=0; idx<ImageID.Length; idx++ )
			{
				// Null is written as an empty string, which loading turns back into null.
				if(ImageID[idx] == null)
					writer.Write("");
				else
				writer.Write( ImageID[idx] );
			}
		}

	#endregion
	}
}
