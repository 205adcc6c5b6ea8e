/*
 * Holds up to ten images with a transparent colour, its on/off flag and a size mode, and offers
 * three ways to copy or persist them. ISerializable stores the images themselves under numbered
 * keys and rebuilds an array sized to the stored count. Clone makes independent copies by
 * re-encoding each image. LoadFromStream and SaveToStream use the PersistentWriter stream layout.
 * Dispose releases every image and clears the slots.
 */
namespace Vallera.DalmeRio.Property
{
	using System;
	using System.Drawing;
	using System.Drawing.Imaging;
	using System.Runtime.Serialization;

	/// <summary>
	///圖片屬性
	/// </summary>
	[Serializable] 
	public class Prop_Image : ISerializable , ICloneable, IDisposable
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
		/// 圖片值
		/// </summary>
		public Image[] Image = new Image[10];

		/// <summary>
		/// 自動尺寸設定 
		/// </summary>
		public SizeModes  SizeMode = SizeModes.Normal;

		/// <summary>
		///顯示影像屬性的建構函數
		/// </summary>
		/// <returns>沒有</returns>
		public Prop_Image()
		{
    
		}
		
	#region ISerializable 成員

		public Prop_Image(SerializationInfo info, StreamingContext context)
		{
			TransparentColor  = Color.Black;
			UseTransparent = false;
			Image = new Image[10];
			SizeMode = SizeModes.Normal;

			TransparentColor = (Color)info.GetValue("TransparentColor", typeof(Color));
			UseTransparent = (bool)info.GetValue("UseTransparent", typeof(bool));
			SizeMode = (SizeModes)info.GetValue("SizeMode", typeof(SizeModes));

			int Image_Count = info.GetInt32("Image_Count");
			// The array takes the stored count, so a deserialized object may hold more or fewer
			// than ten slots.
			Image = new System.Drawing.Image[ Image_Count ];
			for(int i=0; i<Image_Count;i++)
			{
				Image[i] = (Image) info.GetValue( "Image_" + i , typeof( System.Drawing.Image ) );
			}
		}
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			int version = 1000;
			info.AddValue("version", version );

			info.AddValue("TransparentColor", TransparentColor);
			info.AddValue("UseTransparent", UseTransparent);
			info.AddValue("SizeMode", SizeMode);
			info.AddValue("Image_Count", Image.Length);

			for(int i=0; i<Image.Length;i++)
			{
				info.AddValue("Image_" + i, Image[i] );
			}
		}


		#endregion

		#region ICloneable 成員

		public object Clone()
		{
			Prop_Image prop = new Prop_Image();

			prop.SizeMode = this.SizeMode;
			prop.TransparentColor = this.TransparentColor;
			prop.UseTransparent = this.UseTransparent;

			prop.Image = new Image[this.Image.Length];
			for( int index = 0; index<prop.Image.Length;index++)
			{
				if( this.Image[index] != null )
				{
					// MemoryStream 記為 local variable 
					// 因為 .Net 的湋? collector 會有問題
					System.IO.MemoryStream stream = new System.IO.MemoryStream();
					// Saving in RawFormat and decoding again gives the copy its own Image object
					// rather than a reference to the source.
					this.Image[index].Save(stream, this.Image[index].RawFormat);
					stream.Position = 0;
					// The stream is not closed, because Image.FromStream needs its source stream
					// to stay open for the image's lifetime.
					prop.Image[index] = System.Drawing.Image.FromStream( stream );
				}
				else
					prop.Image[index] = null;
			}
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
			for( int idx = 0; idx<Image.Length; idx++ )
			{
				// Each old image is disposed before its slot is replaced, so loading into a filled
				// object releases the earlier images.
				if(Image[ idx ] != null )
				Image[ idx ].Dispose();
				
				Image[ idx ] = reader.ReadImage();
			}
		}

		public void SaveToStream(PersistentWriter writer, PersistentArgs args)
		{
			writer.Write(2000);

			writer.Write( TransparentColor );
			writer.Write( UseTransparent );
			writer.Write( (int)SizeMode );

			//這個是圖片個數
			writer.Write( Image.Length );
			for( int idx=0; idx<Image.Length; idx++ )
			{
				writer.Write( Image[idx] );
			}
		}

		#endregion

		#region IDisposable 成員

		public void Dispose()
		{
			for( int idx=0; idx<Image.Length; idx++ )
			{
				if(Image[idx] != null )
					Image[idx].Dispose();

				// Slots are set to null after disposal, so a second Dispose call finds nothing to
				// release.
				Image[idx] = null;
			}
			
		}

		#endregion
	}
}
