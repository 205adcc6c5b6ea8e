using System;
using System.Collections;
using System.IO;
using System.Xml;
using Vallera.DalmeRio.Functions;

namespace Vallera.DalmeRio.Project
{
    /// <summary>
    /// Creates the project's functions (FunctionBase) by their ID, from the list of ID and class
    /// name pairs read from FunctionList.xml.
    /// </summary>
    public class FunctionBuilder
    {
        private Hashtable _types = new Hashtable();
        private ArrayList _ids = new ArrayList();

        public FunctionBuilder()
        {
        }

        /// <summary>
        /// Reads &lt;Function ID="n" Type="full class name"/&gt; elements; a class this assembly
        /// does not hold is skipped.
        /// </summary>
        public void LoadFromXml(Stream stream)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(stream);
            foreach (XmlElement e in doc.GetElementsByTagName("Function"))
            {
                int id = Convert.ToInt32(e.GetAttribute("ID"));
                Type type = GetType().Assembly.GetType(e.GetAttribute("Type"));
                if (type == null || !typeof(FunctionBase).IsAssignableFrom(type)) continue;
                _types[id] = type;
                if (!_ids.Contains(id)) _ids.Add(id);
            }
        }

        /// <summary>
        /// IDs in list order.
        /// </summary>
        public int[] FunctionIDs
        {
            get { return (int[])_ids.ToArray(typeof(int)); }
        }

        /// <summary>
        /// Returns a new function of the given ID, or null for an unknown ID.
        /// </summary>
        public FunctionBase CreateFunction(int id)
        {
            Type type = (Type)_types[id];
            if (type == null) return null;
            return (FunctionBase)Activator.CreateInstance(type);
        }

        public void Clear()
        {
            _types.Clear();
            _ids.Clear();
        }
    }
}
