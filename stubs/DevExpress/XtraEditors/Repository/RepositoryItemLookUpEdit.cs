// Stand-in for DevExpress DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit, written from this project's callers.
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>Settings of a lookup editor: the rows of DataSource, shown by DisplayMember, stored by ValueMember.</summary>
    public class RepositoryItemLookUpEdit : RepositoryItemPopupBase
    {
        private readonly LookUpColumnInfoCollection columns = new LookUpColumnInfoCollection();
        private object dataSource;
        private IBindingList boundList;
        private string displayMember = "";
        private string valueMember = "";
        /// <summary>
        /// This stub defaults to an empty string, while DevExpress shows "[EditValue is null]" by
        /// default.
        /// </summary>
        private string nullText = "";
        private int dropDownRows = 7;
        private int popupWidth;

        public object DataSource
        {
            get { return dataSource; }
            set
            {
                if (boundList != null)
                    boundList.ListChanged -= OnListChanged;
                dataSource = value;
                boundList = ListBindingHelper.GetList(value) as IBindingList;
                if (boundList != null)
                    boundList.ListChanged += OnListChanged;
                OnRowsChanged();
            }
        }

        public string DisplayMember
        {
            get { return displayMember; }
            set { displayMember = value ?? ""; OnRowsChanged(); }
        }

        public string ValueMember
        {
            get { return valueMember; }
            set { valueMember = value ?? ""; OnRowsChanged(); }
        }

        public LookUpColumnInfoCollection Columns
        {
            get { return columns; }
        }

        /// <summary>Text shown while the edit value is null.</summary>
        public string NullText
        {
            get { return nullText; }
            set { nullText = value ?? ""; OnPropertiesChanged(); }
        }

        public int DropDownRows
        {
            get { return dropDownRows; }
            set { dropDownRows = value; OnPropertiesChanged(); }
        }

        public int PopupWidth
        {
            get { return popupWidth; }
            set { popupWidth = value; OnPropertiesChanged(); }
        }

        /// <summary>Whether the value may be cleared; held only.</summary>
        public DefaultBoolean AllowNullInput { get; set; }

        /// <summary>How typed text is searched; held only.</summary>
        public SearchMode SearchMode { get; set; }

        /// <summary>Raised when DataSource, its rows or the members change.</summary>
        internal event EventHandler RowsChanged;

        private void OnListChanged(object sender, ListChangedEventArgs e)
        {
            OnRowsChanged();
        }

        private void OnRowsChanged()
        {
            if (RowsChanged != null)
                RowsChanged(this, EventArgs.Empty);
        }

        /// <summary>The rows of the data source.</summary>
        internal IList GetRows()
        {
            return dataSource == null ? null : ListBindingHelper.GetList(dataSource) as IList;
        }

        /// <summary>A field of a row (the row itself for an empty name).</summary>
        internal static object GetField(object row, string field)
        {
            if (row == null || string.IsNullOrEmpty(field))
                return row;
            PropertyDescriptor pd = TypeDescriptor.GetProperties(row).Find(field, true);
            return pd == null ? null : pd.GetValue(row);
        }

        internal int IndexOfValue(object value)
        {
            IList rows = GetRows();
            if (rows == null || value == null)
                return -1;
            for (int i = 0; i < rows.Count; i++)
                if (Equals(GetField(rows[i], valueMember), value))
                    return i;
            return -1;
        }

        public override BaseEdit CreateEditor()
        {
            return Attach(new LookUpEdit());
        }

        public override string GetDisplayText(object editValue)
        {
            if (editValue == null || editValue is DBNull)
                return nullText;
            int index = IndexOfValue(editValue);
            if (index < 0)
                return "";
            object text = GetField(GetRows()[index], displayMember);
            return text == null ? "" : text.ToString();
        }
    }
}
