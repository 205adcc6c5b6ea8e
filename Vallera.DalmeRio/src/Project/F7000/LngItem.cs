/*
 * Stores one language entry's settings and writes them to, or reads them from, a binary stream.
 * These settings are ids, name, code, number separators, enabled flag and font. SaveToStream
 * writes a version number of 1000 followed by the fields in a fixed order, and LoadFromStream must
 * read them back in that same order.
 */
using System;
using System.IO;
using System.Drawing;

namespace Vallera.DalmeRio.Project.F7000
{
	public class LngItem
	{
		int					fID;
		int					fLngID;
		Font				fFont;
		string				fPointStyle = ".";
		string				fThousandSplit = ",";
		bool				fEnabled = true;	// for language switch
		LngPresetManager	fLPM = null;
		
		// PEGlobal
		string				fName = "", fcode = "";

		public LngItem( LngPresetManager lpm)
		{
			fLPM = lpm;	// project

			// Every item starts with a 12-point Courier New font until LoadFromStream or LngFont
			// replaces it.
			fFont = new Font( "Courier New", 12.0f);
		}
		#region PEGlobal
		public int ID
		{
			get{ return fID; }
			set{ fID = value;}
		}

		public string Name
		{
			get{ return fName;}
			set{ fName = value;}
		}

		public int LngID
		{
			get{return fLngID; }
			set{ fLngID = value; }
		}

		public Font LngFont
		{
			get{ return fFont; }
			set{fFont = value;}
		}

		public string PointStyle
		{
			get{ return fPointStyle; }
			set{ fPointStyle = value; }
		}

		public bool Enabled
		{
			get{ return fEnabled; }
			set{ fEnabled = value; }
		}

		public void SaveToStream(System.IO.BinaryWriter writer)
		{
			int version = 1000; // GP_LNG
			writer.Write( version);

			writer.Write( fID);
			writer.Write( fName);
			writer.Write( fLngID);
			writer.Write( fcode);
			writer.Write( fPointStyle);
			writer.Write( fThousandSplit);
			writer.Write( fEnabled);
			writer.Write( fFont.Name);
			writer.Write( fFont.Size);
			writer.Write( (int)fFont.Style);
		}

		public void LoadFromStream(System.IO.BinaryReader reader)
		{
			int version = reader.ReadInt32();

			// Versions above 1000 are rejected. Data with a lower number has no code string, so
			// fcode keeps its initial empty value for that data.
			if ( version > 1000)	// newer than supported
				throw new Exception( "版本不符");
			
			fID = reader.ReadInt32();
			fName = reader.ReadString();
			fLngID = reader.ReadInt32();
			
		
			if ( version >= 1000)
				fcode = reader.ReadString();
			fPointStyle = reader.ReadString();
			fThousandSplit = reader.ReadString();
			fEnabled = reader.ReadBoolean();
			string sfName = reader.ReadString();
			float sfSize = reader.ReadSingle();
			FontStyle fs = (FontStyle)reader.ReadInt32();

			fFont = new Font( sfName, sfSize, fs);

			// Since versions above 1000 throw earlier, this remap of ID 2057 to 1033 applies to
			// every item that loads.
			if( fID == 2057 && version <= 1000) // GlobalVersion
			{	// PE select 2057 repaired!!!
				fID = 1033;
			}
		}

		public override string ToString()
		{
			return fID.ToString()+":"+Name;
		}

		public string FontString()
		{
			return fFont.Name+" , "+fFont.Size;
		}
		#endregion
	}
}
