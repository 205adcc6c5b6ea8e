/*
 * Wraps a DataColumn with recipe metadata: ten caption slots, a bound variable, decimal places, a
 * default value and an optional min/max range. It persists through PersistentReader and
 * PersistentWriter in format version 2001. Loading a lower version skips the range fields. The
 * DefaultValue setter pushes a rounded copy to the column, so the column default depends on
 * Fractional at the time of setting.
 */
using System;
using System.Data;

namespace Vallera.DalmeRio.Project.F7000
{
	/// <summary>
	/// RecipeColumn 的摘要描述。
	/// </summary>
    public class RecipeColumn : IPersistentObject
    {

        /// <summary>
        /// Always ten slots, created in the constructor; loading writes into these slots in place.
        /// </summary>
        private string[] _caption;
        private Guid _variable;
        private int _fractional;
        private decimal _defaultValue;
        private System.Data.DataColumn _column;
        private Guid _id;
        private bool _useRange = false;
        /// <summary>
        /// The range types and variables have no public accessor; they are only carried through
        /// save and load.
        /// </summary>
        private int _maxType;
        private Guid _maxVar;
        private decimal _maxValue;
        private int _minType;
        private Guid _minVar;
        private decimal _minValue;

        public DataColumn Column
        {
            get { return _column; }
        }

        public Guid ID
        {
            get { return _id; }
        }

        public decimal DefaultValue
        { 
            get { return this._defaultValue; }
            set 
            { 
                this._defaultValue = value;
                if (this._column != null)
                {
                    // decimal.Round rounds halves to even. With Fractional 2, a value of 1.235
                    // gives a column default of 1.24. Changing Fractional later does not re-round
                    // the column.
                    this._column.DefaultValue = decimal.Round(value, this._fractional);
                }
            }
        }

        public int Fractional
        { 
            get { return _fractional; }
            set { this._fractional = value; }
        }

        public Guid Variable
        { 
            get { return this._variable; }
            set { this._variable = value; }
        }

        /// <summary>
        /// Reads and writes go straight to the column's ColumnName, so this property requires a
        /// column.
        /// </summary>
        public string Name
        {
            get { return this._column.ColumnName; }
            set
            {
                if (this._column.ColumnName != value)
                {
                    this._column.ColumnName = value;
                }
            }
        }

        public decimal MaxValue
        {
            get { return this._maxValue; }
            set { this._maxValue = value; }
        }

        public decimal MinValue
        {
            get { return this._minValue; }
            set { this._minValue = value; }
        }

        public bool UseRange
        {
            get { return this._useRange; }
            set { this._useRange = value; }
        }

        public String[] Captions
		{
            get { return _caption; }
		}

        public RecipeColumn(DataColumn column)
        {
            this._column = column;
            this._defaultValue = 0M;
            this._fractional = 0;
            this._variable = Guid.Empty;
            this._caption = new string[10];
            // Each new instance gets a fresh ID; loading replaces it with the stored one.
            this._id = Guid.NewGuid();
            this._useRange = false;
            _minType = 0;
            _minVar = Guid.Empty;
            _minValue = 0M;
            _maxType = 0;
            _maxVar = Guid.Empty;
            _maxValue = 0M;
        }
        
        public void LoadFromStream(PersistentReader reader, PersistentArgs args)
        {

            int captionCount;
            int ver = reader.ReadInt32();
            this._id = reader.ReadGuid();
            
            this.Name = reader.ReadString();
            captionCount = reader.ReadInt32();
			// A stored count above ten throws IndexOutOfRangeException. A smaller count leaves the
			// later slots as they were.
			for(int i=0;i<captionCount;i++)
			{
				this._caption[i] = reader.ReadString();
			}
            this._variable = reader.ReadGuid();
            this._fractional = reader.ReadInt32();
            // Assigned through the property after _fractional is loaded, so the column default is
            // rounded with the loaded precision.
            this.DefaultValue = reader.ReadDecimal();
            // A copy gets a new ID so it does not share identity with its source.
            if (args.Action == PersistentAction.Copy)
            {
                this._id = Guid.NewGuid();
            }
            // Streams below 2001 stop here, and the range fields keep their constructor values.
            if (ver >= 2001)
            {
                this._useRange = reader.ReadBoolean();	
				this._minType = reader.ReadInt32();
				this._minVar = reader.ReadGuid();
                this._minValue = reader.ReadDecimal();
				this._maxType = reader.ReadInt32();
				this._maxVar = reader.ReadGuid();
                this._maxValue = reader.ReadDecimal();
            }
		}
        
        public void SaveToStream(PersistentWriter writer, PersistentArgs args)
        {
            // The version and field order must match LoadFromStream exactly.
            writer.Write(2001);
            writer.Write(this._id);
            writer.Write(this.Name);
            writer.Write(_caption.Length);
			for(int i=0;i<_caption.Length;i++)
			{
				// Null captions are saved as empty strings, so they reload as "" rather than null.
				if(_caption[i]==null)
				{
					writer.Write("");
				}
				else
				{
					writer.Write(_caption[i]);
				}
			}
            writer.Write((Guid)this._variable);
            writer.Write(this._fractional);
            writer.Write(this._defaultValue);
            writer.Write(this._useRange);
            writer.Write(_minType);
            writer.Write(_minVar);
            writer.Write(this._minValue);
            writer.Write(_maxType);
            writer.Write(_maxVar);
            writer.Write(this._maxValue);            
        }
    }
}
