using System;

namespace Vallera.DalmeRio.Command
{
	/// <summary>
	/// 視窗編輯改變物件屬性
	/// </summary>
	public class Cmd_PropertyChange: ICommandEx , IDisposable
	{
		private Vallera.DalmeRio.Component.BaseComponent _component=null;
		private object _Prv_memento=null , _Next_memento=null;

        /// <summary>
        /// CMD_s the property change.
        /// </summary>
        /// <param name="c">The c.</param>
        /// <param name="prv_memento">The prv_memento.</param>
        /// <param name="next_memento">The next_memento.</param>
		public Cmd_PropertyChange(Vallera.DalmeRio.Component.BaseComponent c , object prv_memento , object next_memento)
		{
			_component = c;
			_Prv_memento = prv_memento;
			_Next_memento = next_memento;
		}

		#region ICommandEx 成員
        /// <summary>
        /// Executes this instance.
        /// </summary>
		public void Execute()
		{
			_component.SetMemento(_Next_memento);
		}

		public void Unexecuted()
		{
			_component.SetMemento( _Prv_memento );
		}

        /// <summary>
        /// Explains this instance.
        /// </summary>
        /// <returns></returns>
		public string explain()
		{
			return "改變物件屬性";
		}

		#endregion

		#region IDisposable 成員
        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
		public virtual void Dispose()
		{
			_component = null;
		}
		#endregion
	}
}
