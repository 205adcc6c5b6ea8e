/*
 * Keeps a button's state, surface type, style, background colour, the pictures shown when on and
 * off, and two colour arrays, and persists them. Saving always writes version 2100 and turns each
 * picture into a Prop_StaticPicture_2 through the host project before writing it. Loading reads
 * the pictures with Prop_StaticPicture and reads the colour arrays only when the version is 2100
 * or later. The constructor creates both picture objects, so loading fills existing instances.
 */
namespace Vallera.DalmeRio.Property
{
	using System;
	using System.Drawing;
	using Vallera.DalmeRio.Component;
	/// <summary>
	/// 按鈕屬性
	/// </summary>
	[Serializable] 
	public class Prop_ButtonSurface : IPersistentObject
	{
		public int ButtonState;
		public int SurfaceType;
		public int Style;
		public Color BackColor;
		public Prop_StaticPicture PropOnPicture;//按鈕開啟時的顯示信息 
		public Prop_StaticPicture PropOffPicture;//按鈕關閉時的顯示信息
		public Color[] OffColor;
        public Color[] OnColor;

		public Prop_ButtonSurface()
		{
			ButtonState = 0;

			SurfaceType = 1;
			Style = 0;
			BackColor = Color.FromArgb(192,192,192);
			PropOnPicture = new Prop_StaticPicture();
			PropOffPicture = new Prop_StaticPicture();

			// Both default arrays have five entries; only the first entry differs between off and
			// on.
			OffColor = new Color[]{Color.FromArgb(192,192,192)
									  ,Color.White,Color.Gray,Color.Black,Color.Black};

			OnColor = new Color[]{Color.FromArgb(150,150,150),Color.White,Color.Gray,
									 Color.Black,Color.Black};
		}
		#region IPersistentObject 成員

        /// <summary>
        /// Files of every version store the on picture before the off picture.
        /// </summary>
        public void LoadFromStream(PersistentReader reader, PersistentArgs args)
        {
            // This is the object's own version, separate from reader.FileVersion, which is checked
            // below.
            int version = reader.ReadInt32();

            ButtonState = reader.ReadInt32();
            SurfaceType = reader.ReadInt32();
            Style = reader.ReadInt32();
            BackColor = reader.ReadColor();
            if (reader.FileVersion >= 10 ) 
            {
                PropOnPicture.LoadFromStream( reader, args );
                PropOffPicture.LoadFromStream( reader, args );
            } 
            else
            {
                PropOnPicture.LoadFromStream( reader, args );
                PropOffPicture.LoadFromStream( reader, args );
            }

            // From version 2100 on, the off and then the on colours follow, each array after its
            // length; older data keeps the default colours.
            if (version >= 2100)
            {
                // The arrays are reallocated to the stored lengths, so a saved array of any size
                // comes back with that size.
                OffColor = new Color[reader.ReadInt32()];
                for (int i = 0; i < OffColor.Length; i++)
                {
                    OffColor[i] = reader.ReadColor();
                }
                OnColor = new Color[reader.ReadInt32()];
                for (int i = 0; i < OnColor.Length; i++)
                {
                    OnColor[i] = reader.ReadColor();
                }
            }

        }

        public void SaveToStream(PersistentWriter writer, PersistentArgs args)
        {
            writer.Write(2100);

            writer.Write(ButtonState);
            writer.Write(SurfaceType);
            writer.Write(Style);
            writer.Write(BackColor);

            // The args must be ComponentPersistentArgs or the cast throws InvalidCastException;
            // its Host.Project is needed to convert the pictures.
            ComponentPersistentArgs componentArgs = ( ComponentPersistentArgs ) ( args );

            Prop_StaticPicture_2 p = new Prop_StaticPicture_2();
			p.ConvertFrom(PropOnPicture, componentArgs.Host.Project );
			p.SaveToStream(writer, args);
			
			p = new Prop_StaticPicture_2();
			p.ConvertFrom(PropOffPicture, componentArgs.Host.Project );
			p.SaveToStream(writer, args);

			// Each array is written as its length followed by its colours, matching the loops in
			// LoadFromStream.
			writer.Write(OffColor.Length);

			foreach(Color o in OffColor)
			{
				writer.Write(o); 
			}
			writer.Write(OnColor.Length);
			foreach(Color o in OnColor)
			{
				writer.Write(o); 
			}
        }
        #endregion
    }
}
