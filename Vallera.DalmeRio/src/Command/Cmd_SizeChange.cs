using System;
using Vallera.DalmeRio.Component;

namespace Vallera.DalmeRio.Command
{
	/// <summary>
	/// 大小尺寸改變
	/// </summary>
	public class Cmd_SizeChange : ICommandEx , IDisposable
	{
		BaseComponent[] _components=null;
		object[] _beforeMemento= new object[0] , _afterMemento = new object[0];

        /// <summary>
        /// CMD_s the size change.
        /// </summary>
        /// <param name="c">The c.</param>
        /// <param name="beforeMemento">The before memento.</param>
        /// <param name="afterMemento">The after memento.</param>
		public Cmd_SizeChange(  BaseComponent[] c, object[] beforeMemento , object[] afterMemento  )
		{
			_components = c;
			_beforeMemento = beforeMemento;
			_afterMemento = afterMemento;						
		}

		#region ICommandEx 成員
        /// <summary>
        /// Executes this instance.
        /// </summary>
		public void Execute()
		{
			for (int i = 0; i < _components.Length; i++)
			{
				_components[i].SetMemento( _afterMemento[i] );
			}
		}

		public void Unexecuted()
		{
			for (int i = 0; i < _components.Length; i++)
			{
				_components[i].SetMemento( _beforeMemento[i] );
			}
		}

        /// <summary>
        /// Explains this instance.
        /// </summary>
        /// <returns></returns>
		public string explain()
		{
			return "改變物件尺寸屬性";
		}

		#endregion

		#region IDisposable 成員
        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
		public virtual void Dispose()
		{
			_components = null;
			_beforeMemento = null;
			_afterMemento = null;
		}
		#endregion
	}
}
