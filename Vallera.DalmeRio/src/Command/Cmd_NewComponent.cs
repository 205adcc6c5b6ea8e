/*
 * Undoable command that inserts one or more components under an owner through the designer host.
 * Execute adds the stored components and then has each one recompute its vector location and size.
 * Unexecuted removes the same components, so the pair can be replayed for undo and redo. Dispose
 * drops all three references, and neither method can run after that.
 */
using System;
using System.Collections.Generic;
using Vallera.DalmeRio.Component;

namespace Vallera.DalmeRio.Command
{
    /// <summary>
    /// 操作指令-新建元件
    /// </summary>
    public class Cmd_NewComponent:ICommandEx, IDisposable 
    {
        /// <summary>
        /// 元件
        /// </summary>
        private BaseComponent[] _components;
        /// <summary>
        /// 父物件
        /// </summary>
        private BaseComponent _owner;
        /// <summary>
        /// 主體
        /// </summary>
        private DesignerHost _host;
        public Cmd_NewComponent(BaseComponent c, BaseComponent owner, DesignerHost host)
        {
            _components = new BaseComponent[] { c };
            _owner = owner;
            _host = host;
        }
            
        public Cmd_NewComponent(BaseComponent[] list, BaseComponent owner, DesignerHost host)
        {
            // The array is copied so that later changes to the caller's array do not alter what
            // Execute adds or Unexecuted removes.
            _components = new BaseComponent[list.Length];
            list.CopyTo(_components, 0);
            _owner = owner;
            _host = host;
        }
        #region ICommand 成員

        public void Execute()
        {
            _host.Add(_owner , _components);
            //執行後進行變數計算
            foreach (BaseComponent item in _components)
            {
                // Runs after the host add, once for every component held by the command, with
                // location computed before size.
                item.CalculateVectorLocation();
                item.CalculateVectorSize();
            }
        }

        public void Unexecuted()
        {
            _host.Remove(_components);
        }

        public string explain()
        {
            return "加入新的物件";
        }

        #endregion

        #region IDisposable 成員

        public virtual void Dispose()
        {
            _components = null;
            _owner = null;
            _host = null;
        }

        #endregion
    }
}
