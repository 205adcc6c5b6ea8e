using Vallera.DalmeRio.Compiler;
using System.Drawing;
using Vallera.DalmeRio.Project;
using System.CodeDom;

namespace Vallera.DalmeRio.Component
{
	/// <summary>
	/// 無法識別的類別
	/// </summary>
	public class EmptyComponent: BaseComponent
	{
		public string SourceClassID
		{
			get 
			{ 
				return _sourceClassID;
			}
		}

		private string _sourceClassID = "";

		private byte[] _data;

        /// <summary>
        /// Initializes a new instance of the <see cref="EmptyComponent"/> class.
        /// </summary>
        /// <param name="classID">The class ID.</param>
		public EmptyComponent( string classID )
		{
			_sourceClassID = classID;
			// ClassID becomes "EMPTY", and SourceClassID keeps the original value.
			ClassID = "EMPTY";
		}

        /// <summary>
        /// Loads from stream.
        /// </summary>
        /// <param name="totalLength">Length of the total.</param>
        /// <param name="reader">The reader.</param>
        /// <param name="args">The args.</param>
		public void LoadFromStream(long totalLength , PersistentReader reader , ComponentPersistentArgs args)
		{
			long curPosition = reader.BaseStream.Position;
			base.OnLoadFromStream (reader, args);
			curPosition = reader.BaseStream.Position - curPosition;

			if(totalLength - curPosition > 0)
			{
				_data = reader.ReadBytes( (int)(totalLength - curPosition) );
			}
		}

        /// <summary>
        /// Called when [save to stream].
        /// </summary>
        /// <param name="writer">The writer.</param>
        /// <param name="args">The args.</param>
		protected override void OnSaveToStream (PersistentWriter writer, ComponentPersistentArgs args)
		{			
			base.OnSaveToStream (writer, args);
			// The raw bytes follow the base data, in the same order they were read.
			if(_data != null && _data.Length > 0)
				writer.Write( _data );			
		}

        /// <summary>
        /// Paints the specified e.
        /// </summary>
        /// <param name="e">The <see cref="T:Vallera.DalmeRio.DrawingEventArgs"/> instance containing the event data.</param>
		public override void Paint(DrawingEventArgs e)
		{
			// Drawn as a white box with a red border and red diagonals.
			SolidBrush back = new SolidBrush(Color.White );
			e.Graphics.FillRectangle( back , 0 , 0 , Width , Height  );
			e.Graphics.DrawRectangle( Pens.Red , 0 , 0 , Width-1 , Height - 1);
			e.Graphics.DrawLine( Pens.Red , 0 , 0 , Width , Height);
			e.Graphics.DrawLine( Pens.Red , Width , 0 , 0 , Height);

			back.Dispose();
		}		
	}
}
