/*
 * Picture display settings stored in the project's persistent stream format. SaveToStream writes
 * version 2000 and then the fields in a fixed order, and LoadFromStream reads them back in the
 * same order. A null ImageID is written as an empty string and read back as null.
 */
using System;
using System.Drawing;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Component;

namespace Vallera.DalmeRio.Property
{
	[Serializable()]
	public class Prop_StaticPicture_2:IPersistentObject
	{
		public bool IsUse = false;
		public Color TransparentColor = Color.Black;
		public bool UseTransparent = false;
		public SizeModes SizeMode;
		public string ImageID=null;

		public Prop_StaticPicture_2()
		{
		}


		#region IPersistentObject 成員

		public void LoadFromStream(PersistentReader reader, PersistentArgs args)
		{
			//version
			reader.ReadInt32();

			IsUse = reader.ReadBoolean();
			TransparentColor = reader.ReadColor();
			UseTransparent = reader.ReadBoolean();
			SizeMode = (SizeModes)reader.ReadInt32();
			ImageID = reader.ReadString();
			if (ImageID == "")
			{
				ImageID = null;
			}
		}

		public void SaveToStream(PersistentWriter writer, PersistentArgs args)
		{
			writer.Write(2000);
			writer.Write(IsUse);
			writer.Write(TransparentColor);
			writer.Write(UseTransparent);
			writer.Write((int)SizeMode);
			if (ImageID == null)
			{
				writer.Write("");
			}
			else
			{
				writer.Write(ImageID);
			}
		}

		#endregion
	}
}
