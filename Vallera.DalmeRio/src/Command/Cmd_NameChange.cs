/*
 * An undoable command that sets a component's Name to a new value and can later put back the name
 * the component had when the command was constructed.
 */
using System;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Component;

namespace Vallera.DalmeRio.Command
{
    public class Cmd_NameChange :ICommandEx
    {
        private BaseComponent _component = null;
        private string _newName = "";
        private string _oldName = "";

        public Cmd_NameChange(BaseComponent c, string newName)
        {
            _component = c;
            _newName = newName;
            // The old name is captured here rather than in Execute, so Unexecuted restores the
            // name from construction time.
            _oldName = c.Name;
        }

        #region ICommandEx Members

        public void Execute()
        {
            _component.Name = _newName;
        }

        public void Unexecuted()
        {
            _component.Name = _oldName;
        }

        public string explain()
        {
            return "改變物件名稱屬性";
        }

        #endregion

        #region IDisposable Members

        public virtual void Dispose()
        {
            _component = null;
        }

        #endregion
    }
}
