/*
 * Typed list of RecipeRow items built on CollectionBase, with each member delegating to the
 * untyped InnerList; the owning table is kept in a field.
 */
using System;
using System.Collections;

namespace Vallera.DalmeRio.Project.F7000
{
    public class RecipeRowCollection:CollectionBase
    {
        private RecipeTable _table;

        public RecipeRow this[int index]
        {
            get { return (RecipeRow)InnerList[index]; }
        }

        public RecipeRowCollection(RecipeTable table)
        {
            _table = table;
        }

        /// <summary>
        /// Going through InnerList skips CollectionBase's OnValidate and OnInsert hooks.
        /// </summary>
        public void Add(RecipeRow row)
        {
            InnerList.Add(row);
        }

        public void AddRange(RecipeRow[] rows)
        {
            InnerList.AddRange(rows);
        }

        public void Remove(RecipeRow row)
        {
            // Removes only the first match found by Equals and does nothing if the row is absent.
            InnerList.Remove(row);
        }

        public void Insert(int index, RecipeRow row)
        {
            InnerList.Insert(index, row);
        }

        public RecipeRow[] ToArray()
        {
            return (RecipeRow[])InnerList.ToArray(typeof(RecipeRow));
        }

        public int IndexOf(RecipeRow row)
        {
            // Returns -1 when the row is absent.
            return InnerList.IndexOf(row);
        }
    }
}
