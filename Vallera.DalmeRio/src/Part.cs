/*
 * Holds a reusable part: a group of components serialized to bytes, together with their combined
 * bounds, a thumbnail, a name and a catalog name. The building constructor measures and serializes
 * the components. CreatePart deserializes them into a project, shifts them so the group's top-left
 * corner sits at the origin, and merges their embedded images into the project's ImageManager,
 * renaming any image whose name clashes. SaveToStream and LoadFromStream use the same field order,
 * and GetObjectData exposes the same fields to .NET serialization.
 */
using System;
using System.Collections;
using System.Linq;
using System.Text;
using System.IO;
using System.Runtime.Serialization;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Project;
using System.Drawing;

namespace Vallera.DalmeRio
{
	public class Part : ISerializable , IPersistentObject
	{	
		/// <summary>
		/// Used only by GetObjectData; SaveToStream writes its own version number.
		/// </summary>
		private const int VERSION = 1100;


		private Image _ThumbnailImage;
		private string _Name;
		private byte[] _Data;
		private string _CatalogName;
		private Rectangle _Bounds;
		
		public Image ThumbnailImage
		{
			get
			{ 
				return this._ThumbnailImage;
			}
		}		

		public string Name
		{
			get
			{
				return _Name;
			}
			set
			{
				_Name = value;
			}
		}

		public string CatalogName
		{
			get
			{
				return _CatalogName;
			}
		}


		public Part()
		{			
		}



		/// <summary>
		/// Walks the components depth-first, adding every Guid to guidList and each referenced
		/// image ID to imageList once. Nested Components lists are converted to arrays and walked
		/// the same way.
		/// </summary>
		private void ResourceGather(BaseComponent[] list,ArrayList guidList, ArrayList imageList)
		{
			ArrayList ImageIDList ;
			foreach(BaseComponent item in list)
			{
				ImageIDList = new ArrayList();
				guidList.Add(item.Guid);
				item.GetRefImageID(ImageIDList);
				foreach(string ImageID in ImageIDList)
				{
					if(!imageList.Contains(ImageID))
						imageList.Add(ImageID);
				}
				if(item.Components!=null)
					this.ResourceGather((BaseComponent[])item.Components.ToArray(typeof(BaseComponent)), guidList, imageList);
			}
		}
		
		
		
		private void SerializeComponent(Vallera.DalmeRio.Project.IProject project,BaseComponent[] list, Stream output)
		{						
			Vallera.DalmeRio.Component.ComponentPersistentArgs args = new Vallera.DalmeRio.Component.ComponentPersistentArgs(PersistentAction.Copy, project.DesignerHost);
			
			Vallera.DalmeRio.PersistentHelper p = new Vallera.DalmeRio.PersistentHelper();
			
			// The Unicode encoding must match the PersistentReader in CreatePart.
			PersistentWriter writer = new PersistentWriter(output, System.Text.Encoding.Unicode);
			
			p.SaveToStream(list, writer, args);				
		}

		/// <summary>
		/// Expects at least one component, because list[0] seeds the union. For example,
		/// (10,10,20,20) joined with (50,5,10,10) gives (10,5,50,25).
		/// </summary>
		private Rectangle CalculateBounds(BaseComponent[] list)
		{
			Rectangle rect = list[0].Bounds;
			foreach(BaseComponent item in list)
			{
				rect = Rectangle.Union(rect, item.Bounds);
			}

			return rect;
		}

		public Part(Vallera.DalmeRio.Project.IProject project, string catalog, string name, Image image, BaseComponent[] list)
		{		
			MemoryStream ms = new MemoryStream();	
					
			this._Name = name;				
			this._CatalogName = catalog;
			this._Bounds = CalculateBounds(list);
			// Cloned so the thumbnail is independent of the caller's image.
			this._ThumbnailImage = (Image)image.Clone();

			SerializeComponent(project,list,ms);
			this._Data = ms.ToArray();

			ms.Close();        
		}

		#region ISerializable Members

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("Version",VERSION);
			info.AddValue("CatalogName",this._CatalogName);
			info.AddValue("Name", this._Name);
			info.AddValue("_Bounds", this._Bounds);
			info.AddValue("Image",this._ThumbnailImage);
			info.AddValue("Data",this._Data);            
		}

		#endregion

		public BaseComponent[] CreatePart(Vallera.DalmeRio.Project.ScreenCollection manager)
		{
			MemoryStream ms = new MemoryStream(this._Data);
			Vallera.DalmeRio.Component.ComponentPersistentArgs args = new Vallera.DalmeRio.Component.ComponentPersistentArgs(PersistentAction.Paster, manager.Project.DesignerHost);
			Vallera.DalmeRio.PersistentHelper p = new Vallera.DalmeRio.PersistentHelper();

			PersistentReader reader = new PersistentReader(ms, System.Text.Encoding.Unicode);

			ms.Position = 0;
			BaseComponent[] list = p.LoadFromStream(reader, args);

			for(int i=0; i<list.Length; i++)
			{
				// Moves each component relative to the group's origin. With Bounds.X = 10, a
				// component at Left 40 ends at Left 30.
				list[i].Transform(new Point(list[i].Left - this._Bounds.X, list[i].Top - this._Bounds.Y),new Size(list[i].Width, list[i].Height));
			}

			
			if(args.ImagePersistent.HaveData)
			{
				ImageManager imageManager =(ImageManager) manager.Project.GetManager("ImageManager");	

				string[] md5List = args.ImagePersistent.GetMD5s();
			
				string[] items = args.ImagePersistent.GetItems();

				foreach(string md5key in md5List)
				{
					string imageName="";
					Image image=null;
					Stream stream=null;

					args.ImagePersistent.GetItem(ref imageName, ref image, ref stream, md5key);

					// An item with the same MD5 means the project already holds identical image
					// content.
					ImageItem item = imageManager.GetImageItem_MD5(md5key);
					
					if(item==null)
					{
						ImageItem newItem = null; 
						
						if(!imageManager.Exists(imageName))
						{							
							newItem = new ImageItem(imageName, image, stream, md5key);
							imageManager.Add(newItem);
						}
						else
						{
							// The name is taken by different content, so the code tries numbered
							// names until one is free: "logo.png" becomes "logo_1.png", then
							// "logo_2.png", and so on. The pasted components are then repointed to
							// the new name.
							int i=1;
							string oldName = imageName;
							while (imageManager.Exists(imageName)) 
							{
								imageName = Path.GetFileNameWithoutExtension(oldName) + "_" + i + Path.GetExtension(oldName);
								i++ ;
							}
							
							newItem = new ImageItem(imageName, image, stream, md5key);
							imageManager.Add(newItem);

							foreach(BaseComponent cmpItem in list)
							{
								cmpItem.ChangeImageID(oldName,imageName);
							}															
						}
					}
					else
					{
						// The same content already exists under another name (compared
						// case-insensitively), so the components are repointed to the existing
						// item instead of a duplicate being added.
						if(imageName.ToUpper()!=item.Name.ToUpper())
						{
							foreach(BaseComponent cmpItem in list)
							{
								cmpItem.ChangeImageID(imageName,item.Name);
							}							
						}
					}
				}

			}


			return list;
		}

		#region IPersistentObject Members

		public void LoadFromStream(PersistentReader reader, PersistentArgs args)
		{			
			// The version is read to advance the stream; its value is not checked.
			int Version = reader.ReadInt32();
			this._CatalogName = reader.ReadString();
			this._Name = reader.ReadString();
			this._Bounds = reader.ReadRectangle();
			this._ThumbnailImage = reader.ReadImage();
			int dataLength = reader.ReadInt32();
			this._Data = reader.ReadBytes(dataLength);
		}

		public void SaveToStream(PersistentWriter writer, PersistentArgs args)
		{
			const int Version = 2000;		
            
			writer.Write(Version);
			writer.Write(this._CatalogName);
			writer.Write(this._Name);
			writer.Write(this._Bounds);
			writer.Write(this._ThumbnailImage, null);	
			// The byte length is written before the data so LoadFromStream knows how many bytes to
			// read.
			writer.Write(this._Data.Length);
			writer.Write(this._Data);
		}

		#endregion
	}
}
