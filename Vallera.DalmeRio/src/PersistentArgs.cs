/*
 * Helper types for saving and searching: serialization arguments, symbol-change event data, search
 * criteria, and a BinaryWriter that adds overloads for drawing types, Guids, images and persistent
 * objects. A reader must consume the fields in the same order and sizes as these Write methods
 * produce them.
 */
using System;
using System.IO;

namespace Vallera.DalmeRio
{
	// 序列化時要用的參數
	public class PersistentArgs
	{
		private PersistentAction	_action = PersistentAction.Load;

		/// <summary>
		/// Empty returns one shared instance whose action is Load.
		/// </summary>
		static private PersistentArgs	_empty = new PersistentArgs(PersistentAction.Load);
		static public PersistentArgs Empty
		{
			get { return ( _empty ); }
		}

		public PersistentArgs(PersistentAction action)
		{
			_action = action;
		}
		
		public PersistentAction Action
		{
			get { return ( _action ); }
		}		
	}

	public class SymbolChangedEventArgs : EventArgs
	{
		public SymbolChangedEventArgs(int action, string symbol, string newSymbol, string oldSymbol)
		{ 
			Action = action;
			Symbol = symbol;
			NewSymbol = newSymbol;
			OldSymbol = oldSymbol;
		}

		public int	Action;
		public string	Symbol;
		public string	NewSymbol;
		public string	OldSymbol;
	}	

	public class SearchArgument
	{
		private SearchType	_type;
		private SearchRange	_range;
		private string			_value = "";
		private int				_page;

		/// <summary>
		/// This overload leaves Page at 0.
		/// </summary>
		public SearchArgument(SearchType type, SearchRange range, string value)
		{
			_type = type;
			_range = range;
			_value = value;
		}

		public SearchArgument(SearchType type, SearchRange range, string value, int page)
		{
			_type = type;
			_range = range;
			_page = page;
			_value = value;
		}

		public SearchType Type
		{
			get { return ( _type ); }
		}

		public SearchRange Range
		{
			get { return ( _range ); }
		}

		public int Page
		{
			get { return ( _page ); }
		}

		public string Value
		{
			get { return ( _value ); }
		}
	}

	public class PersistentWriter : BinaryWriter
	{
		public PersistentWriter(Stream stream) : base(stream)
		{ }

		public PersistentWriter(Stream stream, System.Text.Encoding encoding) : base(stream, encoding)
		{ }

		public void Write(System.Drawing.Color value)
		{
			// A color is stored as one 32-bit ARGB integer.
			Write( value.ToArgb() );
		}

		public void Write(System.Drawing.Font value)
		{
			// Stores the name as a length-prefixed string in the writer's encoding, then the size
			// as a float and the style as an int.
			Write( value.Name );
			Write( value.Size );
			Write( (int) value.Style );
		}

		public void Write(System.Drawing.Point value)
		{
			Write( value.X );
			Write( value.Y );
		}

		public void Write(System.Drawing.PointF value)
		{
			Write( value.X );
			Write( value.Y );
		}

		public void Write(System.Drawing.Size value)
		{
			Write( value.Width );
			Write( value.Height );
		}

		public void Write(System.Drawing.SizeF value)
		{
			Write( value.Width );
			Write( value.Height );
		}

		public void Write(System.Drawing.Rectangle value)
		{
			Write( value.X );
			Write( value.Y );
			Write( value.Width );
			Write( value.Height );
		}

		public void Write(System.Drawing.RectangleF value)
		{
			Write( value.X );
			Write( value.Y );
			Write( value.Width );
			Write( value.Height );
		}

		public void Write(Guid value)
		{
			// A Guid is written as 16 raw bytes with no length prefix.
			Write( value.ToByteArray() );
		}

		/// <summary>Writes the image itself, as Write(value, null) does.</summary>
		public void Write(System.Drawing.Image value)
		{
			Write(value, null);
		}

		/// <summary>
		/// The image goes out as an 8-byte long length followed by exactly that many bytes.
		/// </summary>
		public void Write(System.Drawing.Image value, Stream stream)
		{
			// 傳入null時代表要讀取的資料在Video Memory 中
			if (stream == null)
			{
				MemoryStream		buffer = new MemoryStream();
				
				// A null image still writes a length of 0 with no data.
				if (value != null)
					value.Save(buffer, value.RawFormat);

				buffer.Position = 0;
				Write( buffer.Length );
				buffer.WriteTo( BaseStream );
				buffer.Close();
			}
			else
			{
				byte[]	buffer = new byte[stream.Length];

				// Copies the supplied stream from its start, whatever its current position.
				stream.Position = 0;
				stream.Read(buffer,0, buffer.Length);
				Write( stream.Length );
				Write( buffer );
			}
		}

		public void Write(IPersistentObject value, PersistentArgs arg)
		{
			// The object writes itself into this writer using the given arguments.
			value.SaveToStream(this, arg);
		}
	}
}
