/*
 * Persistent appearance settings for a button surface. SaveToStream writes version 2100, then the
 * state, surface type, style and background color, then the on and off pictures, then
 * count-prefixed off and on color arrays. LoadFromStream reads the fields back in the same order.
 * It reads the color arrays only when the stored version is 2100 or higher, so older data keeps
 * the five-entry default arrays.
 */
using System;
using System.Drawing;
namespace Vallera.DalmeRio.Property
{
	/// <summary>
	/// PropButtonSurface 的摘要描述。
	/// </summary>
	public class Prop_ButtonSurface : IPersistentObject
	{
        /// <summary>
        /// 按鍵狀態
        /// </summary>
        public int ButtonState = 0 ;
        /// <summary>
        /// 按鍵形態
        /// </summary>
        public int Style = 0 ;
		/// <summary>
		/// 按鍵表面形式
		/// </summary>
		public int SurfaceType = 1 ;
        /// <summary>
        /// 背景底色
        /// </summary>
        public Color BackColor = Color.FromArgb(192,192,192) ;
        /// <summary>
        /// On功能的形狀
        /// </summary>
		public Prop_StaticPicture_2 PropOnPicture = new Prop_StaticPicture_2() ;

		/// <summary>
		/// Off功能的形狀
		/// </summary>
		public Prop_StaticPicture_2 PropOffPicture = new Prop_StaticPicture_2() ;

        /// <summary>
        /// Off
        /// </summary>
        public Color[] OffColor = new Color[] 
		{ 
			Color.FromArgb(192, 192, 192),
			Color.White, 
			Color.Gray,
			Color.Black ,
			Color.Black
		};
		/// <summary>
		/// On
		/// </summary>
		public Color[] OnColor = new Color[] 
		{ 
			Color.FromArgb(150, 150, 150),
			Color.White, 
			Color.Gray, 
			Color.Black,
			Color.Black
		};


		
		/// <summary>
		/// Prop_ButtonSurface 建構函數
		/// </summary>
		public Prop_ButtonSurface()
		{
		}

		#region IPersistentObject Members

		public void LoadFromStream(PersistentReader reader, Vallera.DalmeRio.PersistentArgs args)
		{
			int iVersion = reader.ReadInt32() ;
			this.ButtonState = reader.ReadInt32() ;
			this.SurfaceType = reader.ReadInt32() ;
			this.Style = reader.ReadInt32() ;
			this.BackColor = reader.ReadColor();

			this.PropOnPicture.LoadFromStream(reader,args);
			this.PropOffPicture.LoadFromStream(reader,args);
			
			// Streams with a lower version end after the two pictures, so the default OffColor and
			// OnColor arrays are kept.
			if(iVersion >= 2100)
			{
				// off color
				int cnt = reader.ReadInt32();
				// The array length comes from the stream's count, so a loaded array can hold more
				// or fewer than the default five colors.
				this.OffColor = new Color[cnt];
				for(int i=0;i<cnt;i++)
				{
					this.OffColor[i] = reader.ReadColor() ;
				}
				// on color
				cnt = reader.ReadInt32();
				this.OnColor = new Color[cnt];
				for(int i=0;i<cnt;i++)
				{
					this.OnColor[i] = reader.ReadColor() ;
				}
			}
			
		}


		public void SaveToStream(PersistentWriter writer, Vallera.DalmeRio.PersistentArgs args)
		{
			// ver2.1.0.0 add OffColor[] , OnColor[] 
			// Version
			writer.Write(2100);
			writer.Write(this.ButtonState);
			writer.Write(this.SurfaceType);
			writer.Write(this.Style);
			writer.Write(this.BackColor);
			this.PropOnPicture.SaveToStream(writer,args);
			this.PropOffPicture.SaveToStream(writer,args);

			// color
			writer.Write(OffColor.Length);
			for(int i=0;i<OffColor.Length;i++)
			{
				writer.Write(OffColor[i]);
			}

			writer.Write(OnColor.Length);
			for(int i=0;i<OnColor.Length;i++)
			{
				writer.Write(OnColor[i]);
			}

		}

		#endregion
	}
}
