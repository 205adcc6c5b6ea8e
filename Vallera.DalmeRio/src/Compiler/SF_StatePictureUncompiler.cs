/*
 * Rebuilds an SF_StatePicture from a binary stream after the base class has read the shared
 * component data. It reads a format version, the index of the bound tag (resolved through the
 * DataSet to a tag ID and name), the state format and one image block per state. From version 1001
 * on, it also reads one text block per state, the fonts and the shadow settings. Every field is
 * read in a fixed order, so the reader must match the writer exactly.
 */
using System;
using System.IO;
using System.Data;
using System.Drawing;

using Vallera.DalmeRio;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Property;

namespace  Vallera.DalmeRio.Compiler
{
	public class SF_StatePictureUncompiler:SF_ComponentUncompiler
	{
		private const int _ID=23;

		public SF_StatePictureUncompiler()
		{}

		protected override BaseComponent OnCreateComponent()
		{
			return new SF_StatePicture();
		}

		protected override void OnUncompiler(Vallera.DalmeRio.Project.IProject project,BaseComponent c,DataSet ds,Stream stream,int id)
		{
			base.OnUncompiler(project,c,ds,stream,id);

			DataTable pictureTable=ds.Tables["PictureTable"];
			BinaryReader br=new BinaryReader(stream);

			SF_StatePicture picture=c as SF_StatePicture;
			// The version gates later sections. Before 1001 there are no text, font or shadow
			// sections, and before 1002 no speed or alignment values.
			int version=br.ReadInt32();

			int varindex=br.ReadInt32();
			picture.PropReadTag.ID=GetTagGuid(varindex,ds);
			picture.PropReadTag.Name=GetTagName(varindex,ds);
			int varType=(int)this.GetTagType(varindex,ds);

			picture.PropState.StateFormat=(StateFormats)br.ReadInt32();

			int lift=br.ReadInt32();
			// Clearing first ensures that the state list holds only the states read from the
			// stream.
			picture.PropState.States.Clear();
			for(int i=0;i< lift;i++)
			{
				Prop_StateItem_2 item=new Prop_StateItem_2();
				item.MinValue=br.ReadUInt32();
				item.MaxValue=br.ReadUInt32();
				int count=br.ReadInt32();
				for(int j=0;j< count;j++)
				{
					// Each image index is resolved through the DataSet and stored by position, so
					// slot j gets the j-th image in the stream.
					item.Image.ImageID[j]=UncompilerHelper.GetImage(br.ReadInt32(),ds);
				}
				item.Image.SizeMode=(SizeModes)br.ReadInt32();
				item.Image.UseTransparent=Convert.ToBoolean(br.ReadInt32());
				item.Image.TransparentColor=DataConvert.IntToColor(br.ReadInt32());
				// A stream of version 1001 has no speed or alignment here, so the states get
				// Nothing and MiddleCenter.
				if(version>=1002)
				{
					item.Speed=(GlistenSpeed)br.ReadInt32();
					item.ImageAlign=DataConvert.IntToAlign(br.ReadInt32());
				}
				else
				{
					item.Speed=GlistenSpeed.Nothing;
					item.ImageAlign=ContentAlignment.MiddleCenter;
				}
				picture.PropState.States.Add(item);
			}
			if(version>=1001)
			{
				//unuse stingtable
				br.ReadInt32();

				// The loop below walks the states already read rather than this count. The text
				// section must therefore hold one entry per image state, in the same order.
				lift=br.ReadInt32();
				foreach(Prop_StateItem_2 item in picture.PropState.States)
				{
					// These values overwrite the range just read in the image section. The same
					// applies to Speed below.
					item.MinValue=br.ReadUInt32();
					item.MaxValue=br.ReadUInt32();
					int count=br.ReadInt32();
					for(int j=0;j< count;j++)
					{
						item.Text.Text[j]=StringProcess.ReadString(br);
					}
					item.Text.ForeColor =DataConvert.IntToColor(br.ReadInt32());
					item.Text.BackColor =DataConvert.IntToColor(br.ReadInt32());
					item.Text.BackTransparent =Convert.ToBoolean(br.ReadInt32());
					if(version>=1002)
					{
						item.Speed=(GlistenSpeed)br.ReadInt32();
						item.TextAlign=DataConvert.IntToAlign(br.ReadInt32());
					}
					else
					{
						item.Speed=GlistenSpeed.Nothing;
						item.TextAlign=ContentAlignment.MiddleCenter;
					}
				}
				
				UncompilerHelper.ReadMultiFont(br,picture.PropFonts);

				picture.PropShadow.IsUse=Convert.ToBoolean(br.ReadInt32());
				picture.PropShadow.ShadowColor=DataConvert.IntToColor(br.ReadInt32());
				picture.PropShadow.Offset_X=br.ReadInt32();
				picture.PropShadow.Offset_Y=br.ReadInt32();
			}
		}
	}
}
