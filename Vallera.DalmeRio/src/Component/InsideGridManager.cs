/*
 * Keeps a DataSet with one table, InsideTable, whose columns are fixed by the ShowGridType given
 * at construction: text, image, or any other value as button-state. Add turns a structure of the
 * matching kind into a new row. Update writes a single cell and stores null as DBNull. The type
 * never changes after construction, so every object passed to Add must be the structure that
 * matches it.
 */
using System.Data;
using System.Drawing;

namespace Vallera.DalmeRio.Component
{
    public class InsideGridManager
    {
        #region Varable
        private DataSet _ds;
        private DataTable _table;
        /// <summary>
        /// The constructor always overwrites this initial value.
        /// </summary>
        private ShowGridType _type = ShowGridType.Text;
        #endregion

        #region Constructor/Destructor
        public InsideGridManager(ShowGridType type)
        {
            this._type = type;
            this._ds = new DataSet();
            this._table = this._ds.Tables.Add("InsideTable");
            // All three layouts start with an int State column; the remaining columns depend on
            // the type.
            if (type == ShowGridType.Text)
            {
                this._table.Columns.Add("State", typeof(int));
                this._table.Columns.Add("Text", typeof(string));
                this._table.Columns.Add("ForeColor", typeof(Color));
                this._table.Columns.Add("BackColor", typeof(Color));
                this._table.Columns.Add("Transparent", typeof(bool));
            }
            else if (type == ShowGridType.Image)
            {
                this._table.Columns.Add("State", typeof(int));
                this._table.Columns.Add("Image", typeof(Image));
                this._table.Columns.Add("AutoSize", typeof(bool));
                this._table.Columns.Add("Transparent", typeof(bool));
                this._table.Columns.Add("TransparentColor", typeof(Color));
            }
            else
            {
                this._table.Columns.Add("State", typeof(int));
                this._table.Columns.Add("ButtonState", typeof(string));
            }
        }
        #endregion

        #region Property
        /// <summary>
        /// Exposes the whole set, for example as a binding source; the table inside is always named
        /// InsideTable.
        /// </summary>
        public DataSet DataSet
        {
            get { return this._ds; }
        }

        public string TableName
        {
            get { return this._table.TableName; }
        }

        public DataColumnCollection Columns
        {
            get { return this._table.Columns; }
        }
        #endregion

        #region Function
        public void Clear()
        {
            this._table.Rows.Clear();
        }

        /// <summary>
        /// The source is cast with as, so a null or mismatched object becomes null and the first
        /// member access throws NullReferenceException.
        /// </summary>
        public void Add(object source)
        {
            DataRow row = this._table.NewRow();
            if (this._type == ShowGridType.Text)
            {
                ButtonTextStructure ins = source as ButtonTextStructure;
                row["State"] = ins.State;
                row["Text"] = ins.Text;
                row["ForeColor"] = ins.ForeColor;
                row["BackColor"] = ins.BackColor;
                row["Transparent"] = ins.Transparent;
            }
            else if (this._type == ShowGridType.Image)
            {
                ButtonImageStructure ins = source as ButtonImageStructure;
                row["State"] = ins.State;
                row["AutoSize"] = ins.AutoSize;
                row["Transparent"] = ins.Transparent;
                row["TransparentColor"] = ins.TransparentColor;
                // A missing image is stored as DBNull.Value, which is how DataRow represents an
                // empty cell.
                if (ins.Image == null)
                {
                    row["Image"] = System.DBNull.Value;
                }
                else
                {
                    row["Image"] = ins.Image;
                }
            }
            else
            {
                ButtonCodeStructure ins = source as ButtonCodeStructure;
                row["State"] = ins.State;
                row["ButtonState"] = ins.ButtonState;
            }
            // NewRow only gives a detached row with the table's schema; it becomes part of the
            // table here.
            this._table.Rows.Add(row);
        }

        /// <summary>
        /// The row is expected to carry the column named by ColumnName; a null source clears the
        /// cell to DBNull.Value.
        /// </summary>
        public void Update(DataRow row, string ColumnName, object source)
        {
            if (source != null)
            {
                row[ColumnName] = source;
            }
            else
            {
                row[ColumnName] = System.DBNull.Value;
            }
        }



        #endregion
    }
}
