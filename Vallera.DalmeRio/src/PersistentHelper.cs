/*
 * Saves and loads a forest of components as one block: a version int, three Int64 lengths, then
 * the resource, head and data sections in that order. Saving walks each tree depth-first. It
 * writes one head entry per component (class id, guid, child count, data offset, data length) and
 * the component's own bytes into the data section. It also gathers referenced images when
 * resources are exported. Loading reads the three sections into memory, loads the images, and
 * rebuilds the head entries in the same pre-order. The child counts re-link parents, and then each
 * component's data is read from its recorded offset.
 */
using System;
using System.IO;
using System.Collections;

namespace Vallera.DalmeRio
{
	public class PersistentHelper
	{
		#region Head Item
		/// <summary>
		/// One head entry. Position and Length are offsets within the data section only, not within
		/// the whole file.
		/// </summary>
		class ComponentTableItem
		{
			public string      ClassID;
			public Guid        Guid;
			public int         Count;
			public long        Position;
			public long        Length;
			public Component.BaseComponent Component;
		}
		#endregion
		const int VERSION = 2000;//磁盘文件版本
		public PersistentHelper()
		{

		}
		
		//1.create head item
		private void CreateHeadItem(Component.BaseComponent parent,PersistentReader headRead,Component.ComponentPersistentArgs args,ArrayList output)
		{
			Service.ComponentService componentService = (Service.ComponentService)Service.ServiceManager.GetService("ComponentService");
			Stack pending = new Stack();
			pending.Push(new object[]{parent,1});
			while(pending.Count>0)
			{
				// Each frame holds a parent and how many of its children are still to be read; for
				// example, a root with Count 2 whose first child has Count 1 yields root, child A,
				// A's child, then child B under root.
				object[] frame = (object[])pending.Peek();
				int remaining = (int)frame[1];
				if(remaining<=0)
				{
					pending.Pop();
					continue;
				}
				// The count is decremented in place, so the frame stays on the stack until its
				// last child has been read.
				frame[1] = remaining-1;
				ComponentTableItem item = new ComponentTableItem();
				item.ClassID = headRead.ReadString();
				item.Guid =  headRead.ReadGuid();
				item.Count = headRead.ReadInt32();
				item.Position = headRead.ReadInt64();
				item.Length = headRead.ReadInt64();
				Stream headStream = headRead.BaseStream;
				// Rejects a child count larger than the bytes left in a seekable head stream.
				if(headStream.CanSeek && item.Count > headStream.Length - headStream.Position)
				{
					throw new InvalidDataException();
				}
				item.Component = (Component.BaseComponent)componentService.CreateObject(item.ClassID);
				// A class id the component service cannot create becomes an EmptyComponent that
				// keeps the id, and ComponentSave writes that id back out.
				if(item.Component == null)//from Project Library
				{
					item.Component = new Component.EmptyComponent(item.ClassID);
				}
				item.Component.Parent = (Component.BaseComponent)frame[0];
				// Records the saved guid against the new component, so later loading code can
				// resolve references by the old guid.
				args.CorelationManager.CreateCorelation(item.Guid,item.Component);
				output.Add(item);
				if(item.Count>0)
				{
					pending.Push(new object[]{item.Component,item.Count});
				}
			}
		}
		/// <summary>
		/// Ensures a section length is non-negative, fits the int that ReadBytes takes, and does
		/// not exceed what remains in a seekable source; otherwise it throws InvalidDataException.
		/// </summary>
		private static int CheckLength(long length,Stream source)
		{
			if(length<0 || length>int.MaxValue || (source.CanSeek && length > source.Length - source.Position))
			{
				throw new InvalidDataException();
			}
			return (int)length;
		}
		//create head table
		private void LoadHeadTable(PersistentReader headRead,Component.ComponentPersistentArgs args,ArrayList output)
		{
			// Each call to CreateHeadItem with a null parent reads one whole root subtree, so this
			// count is the number of roots, not the number of entries.
			int count = headRead.ReadInt32();
			for(int i=0;i<count;i++)
			{
				CreateHeadItem(null,headRead,args,output);
			}
		}
		//2.load the component data
		private Component.BaseComponent[] LoadComponentData(ArrayList list,PersistentReader dataRead,Component.ComponentPersistentArgs args)
		{
			ArrayList rootComponents = new ArrayList();
			foreach(ComponentTableItem item in list)
			{
				long dataLength = dataRead.BaseStream.Length;
				// Offset and length must lie inside the data section, for example Position 120
				// with Length 40 needs a section of at least 160 bytes.
				if(item.Position<0 || item.Position>dataLength || item.Length<0 || item.Length>dataLength-item.Position)
				{
					throw new InvalidDataException();
				}
				dataRead.BaseStream.Position = item.Position;
				// An EmptyComponent gets the stored length, since it has no known format of its
				// own to tell it where its data ends.
				if(item.Component.GetType()==typeof(Component.EmptyComponent))
				{
					((Component.EmptyComponent)item.Component).LoadFromStream(item.Length,dataRead,args);
				}
				else
				{
					item.Component.LoadFromStream(dataRead,args);
				}
				item.Component.CalculateVectorLocation();
				item.Component.CalculateVectorSize();
				// Roots are returned in head order, which matches the order of the array passed to
				// SaveToStream.
				if(item.Component.Parent==null)rootComponents.Add(item.Component);
			}
			return (Component.BaseComponent[])rootComponents.ToArray(typeof(Component.BaseComponent));;
		}
		//3.save head item and body
		private void ComponentSave(Component.BaseComponent component,PersistentWriter headWriter,PersistentWriter dataWriter,Component.ComponentPersistentArgs args)
		{
			long componentMemory=0;
			//classid
			if(component.GetType() == typeof(Component.EmptyComponent))
			{
				headWriter.Write(((Component.EmptyComponent)component).SourceClassID);
			}
			else
			{
				headWriter.Write(component.ClassID);
			}
			
			//guid
			headWriter.Write(component.Guid);
			//components
			if(component.Components !=null)
				headWriter.Write(component.Components.Count);
			else
				headWriter.Write(0);
			//position
			headWriter.Write(dataWriter.BaseStream.Position);
			// The offset is written to the head before the data so the head entry can point at
			// where this component's bytes begin.
			componentMemory = dataWriter.BaseStream.Position;
			//save data to stream
			component.SaveToStream(dataWriter,args);
			// Length is the growth of the data stream; starting at 120 and writing 40 bytes gives
			// 40.
			componentMemory = dataWriter.BaseStream.Position - componentMemory;
			//length
			headWriter.Write(componentMemory);
			//@mark export resource or not
			if(args.ExoprtResource && component.DesignerHost != null)
			{
				// Image ids the component references are looked up in the project's image manager;
				// unknown ids are skipped, and ImagePersistent ignores repeated names.
				Project.ImageManager im = (Vallera.DalmeRio.Project.ImageManager)component.DesignerHost.Project.GetManager("ImageManager");
				ArrayList refIDs = new ArrayList();
				component.GetRefImageID(refIDs);
				foreach(string refid in refIDs)
				{
					Project.ImageItem item = im.GetImageItem(refid);
					if(item!=null)
					{
						args.ImagePersistent.Add(item.Name,item.Image,item.Stream,item.MD5);
					}
				}
			}
			//save children
			if(component.Components !=null)
			{
				// Children are saved after their parent, giving the pre-order that CreateHeadItem
				// relies on when it rebuilds parents from child counts.
				foreach(Component.BaseComponent child in component.Components)
				{
					ComponentSave(child,headWriter,dataWriter,args);
				}
			}
		}
		//3.写操作
		public void SaveToStream(Component.BaseComponent[] list,PersistentWriter writer,Component.ComponentPersistentArgs args)
		{
			// The sections are built in memory first because their lengths must be written before
			// their contents.
			MemoryStream headStream = new MemoryStream();
			MemoryStream dataStream = new MemoryStream();
			MemoryStream resStream = new MemoryStream();
			PersistentWriter headWriter = new PersistentWriter(headStream);
			PersistentWriter dataWriter = new PersistentWriter(dataStream);
			PersistentWriter resWriter  = new PersistentWriter(resStream);
			headWriter.Write(list.Length);
			foreach(Component.BaseComponent component in list)
			{
				ComponentSave(component,headWriter,dataWriter,args);
			}
			// Without export the resource section stays empty, and LoadFromStream then skips
			// loading images because resLength is 0.
			if(args.ExoprtResource)
			{
				args.ImagePersistent.SaveToStream(resWriter,args);
			}
			writer.Write(VERSION);
			writer.Write(resStream.Length);
			writer.Write(headStream.Length);
			writer.Write(dataStream.Length);
			// The sections are written in the order res, head, data, which LoadFromStream reads in
			// the same order.
			resStream.Position = 0;
			resStream.WriteTo(writer.BaseStream);
			headStream.Position = 0;
			headStream.WriteTo(writer.BaseStream);
			dataStream.Position = 0;
			dataStream.WriteTo(writer.BaseStream);
			headStream.Close();
			dataStream.Close();
			resStream.Close();
		}
		//3.读操作
		public Component.BaseComponent[] LoadFromStream(PersistentReader reader,Component.ComponentPersistentArgs args)
		{
			ArrayList list = new ArrayList();
			int version =reader.ReadInt32();
			long resLength  =reader.ReadInt64();
			long headLength =reader.ReadInt64();
			long dataLength =reader.ReadInt64();
			// Each section is copied into its own MemoryStream, so offsets stored in head entries
			// are relative to the start of the data section.
			MemoryStream resStream =new MemoryStream(reader.ReadBytes(CheckLength(resLength,reader.BaseStream)));
			MemoryStream headStream=new MemoryStream(reader.ReadBytes(CheckLength(headLength,reader.BaseStream)));
			MemoryStream dataStream=new MemoryStream(reader.ReadBytes(CheckLength(dataLength,reader.BaseStream)));
			PersistentReader resReader = new PersistentReader(resStream);
			PersistentReader headReader= new PersistentReader(headStream);
			PersistentReader dataReader= new PersistentReader(dataStream);
			//load image
			if(resLength>0)
			{
				// Images are loaded before components are created and read.
				args.ImagePersistent.LoadFromStream(resReader,args);
			}
			//load head
			LoadHeadTable(headReader,args,list);

			//load data
			Component.BaseComponent[] rootComponents =LoadComponentData(list,dataReader,args);
			resStream.Close();
			headStream.Close();
			dataStream.Close();
			return rootComponents;
		}
	}
}
