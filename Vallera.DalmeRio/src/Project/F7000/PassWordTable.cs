/*
 * Keeps password entries in three stores that must stay aligned: the base list, a hashtable keyed
 * by entry ID, and a list of passwords at the same positions as the base list. Each mutator
 * updates all three, so ContainsPassWord can map a password position back to its entry.
 */
using System;
using System.Collections;


namespace Vallera.DalmeRio.Project.F7000
{
    public class PassWordTable : CollectionBase
    {

        private Hashtable _table = new Hashtable();

        private ArrayList _password = new ArrayList();

        public PassWordTable()
        {
        }

        public PassWordStructural this[Guid index]
        {
            get
            {
                return (PassWordStructural)(_table[index]);
            }
            set
            {
                // Setting a null value or an unknown ID does nothing, so the indexer never adds
                // entries.
                if (value == null || _table[index] == null)
                    return;
                int i = InnerList.IndexOf(_table[index]);
                value.AssignTo((PassWordStructural)(_table[index]));
                value.AssignTo((PassWordStructural)(InnerList[i]));
                _password[i] = value.PassWord;
            }
        }

        public void Add(PassWordStructural source)
        {
            InnerList.Add(source);
            // Hashtable.Add throws ArgumentException if an entry with this ID is already present.
            _table.Add(source.ID, source);
            _password.Add(source.PassWord);
        }

        public void Remove(Guid index)
        {
            if (_table[index] == null)
                return;

            // The password slot is removed by the entry's position before the entry leaves
            // InnerList, while that position is still valid.
            _password.RemoveAt(InnerList.IndexOf(this[index]));
            InnerList.Remove(this[index]);
            _table.Remove(index);
        }

        public bool ContainsPassWord(string PassWord, Guid index)
        {
            if (PassWord == "")    
                return false;
            // Only the first stored occurrence is checked; true means that entry's ID differs from
            // index.
            if (!_password.Contains(PassWord)) 
                return false;
            int i = _password.IndexOf(PassWord);
            PassWordStructural data = (PassWordStructural)InnerList[i];
            if (data.ID == index)
                return false;
            return true;
        }

        public PassWordStructural[] ToArray()
        {
            return (PassWordStructural[])InnerList.ToArray(typeof(PassWordStructural));
        }

        protected override void OnClear()
        {
            _table.Clear();
            _password.Clear();
            base.OnClear();
        }
    }
}
