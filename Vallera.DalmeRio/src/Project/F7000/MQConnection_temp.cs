/*
 * Holds a connection ID string and a Guid, both fixed at construction and read-only afterward;
 * ToString returns the ID, so any text formatting of the object shows that ID.
 */
using System;

namespace Vallera.DalmeRio.Project.F7000
{
    public class MQConnection_temp
    {
        #region Instance
        private Guid connectionGuid;
        private String connectionID;

        public MQConnection_temp(String connectionID, Guid connectionGuid)
        {
            this.connectionID = connectionID;
            this.connectionGuid = connectionGuid;
        }
        #endregion

        public Guid Guid
        {
            get { return connectionGuid; }
        }

        public String ConnectionID
        {
            get { return connectionID; }
        }

        public override String ToString()
        {
            return connectionID;
        }
    }
}
