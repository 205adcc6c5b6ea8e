/*
 * A typed list of IOutputMessage objects built on CollectionBase. Its OnInsert, OnRemove, OnSet
 * and OnValidate hooks throw ArgumentException for any other object type, so values added through
 * the untyped IList interface are checked as well.
 */
using System;
using System.Collections;

namespace Vallera.DalmeRio
{
	public class MsgCollection : CollectionBase
	{
		public MsgCollection()
		{
		}
		public IOutputMessage this [int index]
		{	
			get
			{	
				return(IOutputMessage)(List[index]);		
			}
			set
			{	
				List[index] = value;
			}
		} 

		public void Add(IOutputMessage msg )
		{
			List.Add(msg);
		}
		/// <summary>
		/// Adds the items in array order. Passing a null array throws from the foreach loop.
		/// </summary>
		public void Add(IOutputMessage[] msg)
		{
			foreach(IOutputMessage inst in msg)
			{
				List.Add(inst);  
			}
		}
		public void Remove(IOutputMessage msg)
		{
			List.Remove(msg);
		}
		public bool Contains(IOutputMessage msg)
		{
			return(List.Contains(msg));
		}

		protected override void OnInsert(int index, object value)
		{
			if (!(value is IOutputMessage))		
				throw new ArgumentException("value must be of type Vallera.DalmeRio.IOutputMessage.", "value");
		}
		protected override void OnRemove(int index, object value)
		{
			if (!(value is IOutputMessage))		
				throw new ArgumentException("value must be of type Vallera.DalmeRio.IOutputMessage.", "value");
		}
		protected override void OnSet(int index, object oldValue, object newValue)
		{	
			if (!(newValue is IOutputMessage))		
				throw new ArgumentException("new Value must be of type Vallera.DalmeRio.IOutputMessage.", "newValue");
		}
		protected override void OnValidate(object value)
		{
			if (!(value is IOutputMessage))		
				throw new ArgumentException("value must be of type Vallera.DalmeRio.IOutputMessage.");
		}

		/// <summary>
		/// Copies from the inner list, in insertion order, into array starting at index.
		/// </summary>
		public void CopyTo(Array array, int index)
		{
			InnerList.CopyTo(array, index);
		}
	}
}
