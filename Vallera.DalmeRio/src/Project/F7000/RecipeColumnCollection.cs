/*
 * Keeps an ordered list of RecipeColumn objects, readable by position or by column name. Add,
 * insert and remove work directly on the underlying list, so duplicate entries are kept.
 */
using System;
using System.Collections;

namespace Vallera.DalmeRio.Project.F7000
{
    public class RecipeColumnCollection : CollectionBase
    {
        public RecipeColumnCollection(RecipeTable table)
        {
            _table = table;
        }

        #region Property
        public RecipeColumn this[int index]
        {
            // An index outside 0 to Count-1 makes the underlying ArrayList throw
            // ArgumentOutOfRangeException.
            get { return (RecipeColumn)InnerList[index]; }
        }
        public RecipeColumn this[string name]
        {
            // When no column has the name, this returns null rather than throwing.
            get { return FindColumnName(name); }
        }

        private RecipeTable _table;
        #endregion
        #region Function
        public void Add(RecipeColumn column)
        {
            InnerList.Add(column);
        }
        public void AddRange(RecipeColumn[] columns)
        {
            InnerList.AddRange(columns);
        }
        public void Remove(RecipeColumn column)
        {
            InnerList.Remove(column);
        }
        public void Insert(int index, RecipeColumn column)
        {
            InnerList.Insert(index, column);
        }

        public RecipeColumn FindColumnName(string name)
        {
            // Scans in list order with case-sensitive string equality, so if two columns share a
            // name the first one is returned.
            foreach (RecipeColumn column in InnerList)
            {
                if (column.Name == name)
                    return column;
            }
            return null;
        }

        public RecipeColumn[] ToArray()
        {
            // Passing the element type yields a RecipeColumn[]; the parameterless ToArray returns
            // object[], which this cast would reject.
            return ((RecipeColumn[])InnerList.ToArray(typeof(RecipeColumn)));
        }
		
		public int IndexOf(RecipeColumn column)
		{
			// Returns -1 when the column is absent.
			return InnerList.IndexOf(column);
		}
        #endregion
    }
}
