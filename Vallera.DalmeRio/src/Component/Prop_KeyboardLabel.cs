/*
 * Holds two persisted property objects for keyboard components. One is a label's style, colors and
 * transparency; the other is a button's state type with an array of button codes. Each
 * SaveToStream writes a leading integer marker and then its fields, and LoadFromStream reads them
 * back in the same order after discarding the marker. Prop_KeyboardButton writes no element count,
 * so its ButtonCode array must already have the saved length, for example from SetValue, before
 * loading.
 */
using System;
using System.Drawing;
using Vallera.DalmeRio.Design;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;

namespace Vallera.DalmeRio.Component
{
	/// <summary>
	/// Prop_KeyboardLabel 的摘要描述。
	/// </summary>
	public class Prop_KeyboardLabel : IPersistentObject
	{	
		public bool IsTransparent = false;
		public KeyboardLabelStyle Style = KeyboardLabelStyle.InputValue;
		public System.Drawing.Color ForeColor = Color.Black;
		public System.Drawing.Color BackColor = Color.White;

		public Prop_KeyboardLabel()
		{
			
		}

		#region IPersistentObject 成員

		public void LoadFromStream(PersistentReader reader, PersistentArgs args)
		{
			// The marker that SaveToStream writes as 1000 is read and discarded without being
			// checked.
			reader.ReadInt32();//mark
			this.Style = (KeyboardLabelStyle)reader.ReadInt32();
			this.ForeColor = reader.ReadColor();
			this.BackColor = reader.ReadColor();
			this.IsTransparent = reader.ReadBoolean();
		}

		/// <summary>
		/// The field order here must match LoadFromStream exactly, or every later field is misread.
		/// </summary>
		public void SaveToStream(PersistentWriter writer, PersistentArgs args)
		{
			writer.Write(1000); //object token
			writer.Write((int)this.Style);
			writer.Write(this.ForeColor);
			writer.Write(this.BackColor);
			writer.Write(this.IsTransparent);

		}
		#endregion
	}

	#region New Prop_KeyboardButton

	/// <summary>
	/// 鍵盤按鍵的數字鍵定義
	/// </summary>
	public class Prop_KeyboardButton : IPersistentObject
	{
		public ButtonStateTypes Type;
		public Prop_ButtonCode[] ButtonCode;

		public Prop_KeyboardButton()
		{

		}
		#region IPersistentObject 成員
		/// <summary>
		/// Replaces any existing array with DataCount Control codes whose start and end both equal
		/// the index. For example, a DataCount of 3 gives the ranges 0–0, 1–1 and 2–2.
		/// </summary>
		public void SetValue(int DataCount)
		{
			this.ButtonCode = new Prop_ButtonCode[DataCount];
			for(int i = 0; i < ButtonCode.Length; i ++)
			{
				Prop_ButtonCode data = new Prop_ButtonCode();
				data.Type = ButtonTypes.Control;
				data.StartValue = i;
				data.EndValue = i;
				this.ButtonCode[i] = data;
			}
		}

		public void LoadFromStream(PersistentReader reader, PersistentArgs args)
		{
			reader.ReadInt32();
			this.Type = (ButtonStateTypes)reader.ReadInt32();

			// The number of codes read is the current array length, because the stream stores no
			// count.
			foreach(Prop_ButtonCode data in this.ButtonCode)
			{
				data.LoadFromStream(reader , args);
			}
		}

		public void SaveToStream(PersistentWriter writer, PersistentArgs args)
		{
			writer.Write(2000);//mark
			writer.Write((int)this.Type);
			foreach(Prop_ButtonCode data in this.ButtonCode)
			{
				data.SaveToStream(writer , args);
			}

		}
		#endregion
	}
	#endregion
}
