/*
 * Holds property groups in a list and in a map keyed by ID. GetGroup reads the map, and an unknown
 * ID yields null because the Hashtable indexer returns null for a missing key.
 */
using System.Collections;

namespace Vallera.DalmeRio.Properties
{
    public class PropertySheet
    {
        ArrayList _groups = new ArrayList();
        Hashtable _groupMap = new Hashtable();

        public void AddGroup(PropertyGroup group)
        {

        }

        public void RemoveGroup(PropertyGroup group)
        {

        }

        public PropertyGroup GetGroup(string id)
        {
            return (PropertyGroup)_groupMap[id];
        }
    }
}
