/*
 * Holds the alarm moving sign's settings and moves them to and from a binary stream. SaveToStream
 * writes the 2000 version header, then every field, then the font list with its count.
 * LoadFromStream must read the same order. The one-argument load reads that header itself. The
 * two-argument form takes a version from the caller, so blocks from before 2000 stop after the
 * fonts.
 */
using System;
using System.Drawing;
using System.IO;
using Vallera.DalmeRio.Property;

namespace Vallera.DalmeRio.Project.F7000
{
	/// <summary>
	/// Layout of the alarm moving sign (marquee): where it sits, how it moves, its colours and
	/// one font per language.
	/// </summary>
	public class AlarmMovingSignStructure
	{
		public bool IsUse=false;
		public Position Position=Position.Down;
		public int ClickJumpPage=0;
		public int Height=30;
		public int MoveDistance=5;
		public int MoveDistanceTime=100;
		public Direction MovingDirection=Direction.Left;
		public int MessageDistance=50;
		public bool IsTransparent=false;
		public Color TextColor=Color.Black;
		public Color BackColor=Color.White;
		public bool IsUseShadow=false;
		public Color ShadowColor=Color.Gray;
		public int ShadowOffsetX=2;
		public int ShadowOffsetY=2;
		public Prop_MultiFont Fonts=new Prop_MultiFont();
		public int ObjectType=0;
		public int Frequency=1;
		public int TextAlign=0;

		public AlarmMovingSignStructure(){}

		public void SaveToStream(BinaryWriter writer)
		{
			// The version goes first so LoadFromStream(reader) can pass it on. Any value below
			// 2000 makes the loader skip the last three fields.
			int VER=2000;
			writer.Write(VER);
			writer.Write(this.IsUse);
			writer.Write((int)this.Position);
			writer.Write(this.ClickJumpPage);
			writer.Write(this.Height);
			writer.Write(this.MoveDistance);
			writer.Write(this.MoveDistanceTime);
			writer.Write((int)this.MovingDirection);
			writer.Write(this.MessageDistance);
			writer.Write(this.IsTransparent);
			// Colours are stored as 32-bit ARGB integers, so alpha comes back intact through
			// Color.FromArgb.
			writer.Write(this.TextColor.ToArgb());
			writer.Write(this.BackColor.ToArgb());
			writer.Write(this.IsUseShadow);
			writer.Write(this.ShadowColor.ToArgb());
			writer.Write(this.ShadowOffsetX);
			writer.Write(this.ShadowOffsetY);
			// The count goes before the fonts so a reader with a different number of language
			// slots can still consume every entry.
			writer.Write(this.Fonts.Fonts.Length);
			foreach(Font f in this.Fonts.Fonts)
			{
				writer.Write(f.Name);
				writer.Write(f.Size);
				writer.Write((int)f.Style);
			}
			writer.Write(this.ObjectType);
			writer.Write(this.Frequency);
			writer.Write(this.TextAlign);
		}

		/// <summary>
		/// Reads a block written by SaveToStream (version 2000 and later).
		/// </summary>
		public void LoadFromStream(BinaryReader reader)
		{
			LoadFromStream(reader, reader.ReadInt32());
		}

		/// <summary>
		/// Reads the fields of an alarm table of the given version; blocks from before 2000 carry
		/// no version of their own and end after the fonts.
		/// </summary>
		public void LoadFromStream(BinaryReader reader, int version)
		{
			this.IsUse = reader.ReadBoolean();
			this.Position = (Position)reader.ReadInt32();
			this.ClickJumpPage = reader.ReadInt32();
			this.Height = reader.ReadInt32();
			this.MoveDistance = reader.ReadInt32();
			this.MoveDistanceTime = reader.ReadInt32();
			this.MovingDirection = (Direction)reader.ReadInt32();
			this.MessageDistance = reader.ReadInt32();
			this.IsTransparent = reader.ReadBoolean();
			this.TextColor = Color.FromArgb(reader.ReadInt32());
			this.BackColor = Color.FromArgb(reader.ReadInt32());
			this.IsUseShadow = reader.ReadBoolean();
			this.ShadowColor = Color.FromArgb(reader.ReadInt32());
			this.ShadowOffsetX = reader.ReadInt32();
			this.ShadowOffsetY = reader.ReadInt32();
			int count = reader.ReadInt32();
			for(int i=0;i<count;i++)
			{
				string name = reader.ReadString();
				float size = reader.ReadSingle();
				FontStyle style = (FontStyle)reader.ReadInt32();
				// Entries beyond the local font array are read but dropped, which keeps the stream
				// position correct. For example, 12 stored fonts loaded into 10 slots discard the
				// last two. Slots with no stored font keep their current Font.
				if(i < this.Fonts.Fonts.Length)
					this.Fonts.Fonts[i] = new Font(name, size, style);
			}
			// Blocks from before 2000 end here, so ObjectType, Frequency and TextAlign keep
			// whatever values they already had.
			if(version < 2000) return;
			this.ObjectType = reader.ReadInt32();
			this.Frequency = reader.ReadInt32();
			this.TextAlign = reader.ReadInt32();
		}
	}
}
