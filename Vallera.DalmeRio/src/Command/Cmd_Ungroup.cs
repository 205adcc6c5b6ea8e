using System;
using Vallera.DalmeRio.Component;

namespace Vallera.DalmeRio.Command
{
	/// <summary>
	/// 取消群組物件
	/// </summary>
	public class Cmd_Ungroup : ICommandEx , IDisposable
	{
		BaseComponent _group=null;
		BaseComponent _owner=null;
		BaseComponent[] _child=null;

		DesignerHost _host=null;

        /// <summary>
        /// CMD_ ungroup.
        /// </summary>
        /// <param name="host">The host.</param>
        /// <param name="owner">The owner.</param>
        /// <param name="g">The g.</param>
		public Cmd_Ungroup( DesignerHost host , BaseComponent owner , BaseComponent g )
		{
			_group = g;
			_owner = owner;
			_child = (BaseComponent[])g.Components.ToArray( typeof(BaseComponent) );

			_host = host;
		}

		#region ICommandEx 成員
        /// <summary>
        /// Executes this instance.
        /// </summary>
		public void Execute()
		{
			_group.FreeResource();
			_host.Remove( _group );
					
			foreach(BaseComponent c in _child)
			{						
				// Children are positioned relative to the group, so the group's offset moves them
				// into owner coordinates. Example: a group at (100,50) with a child at (10,5) puts
				// the child at (110,55).
				c.Left += _group.Left;
				c.Top += _group.Top;
				_host.Add( _owner , c );
			}

			foreach(BaseComponent c in _child)
			{
				c.Refresh(); 
			}		
		}

		public void Unexecuted()
		{
			// This reverses Execute: the offset is subtracted and the children are re-parented
			// before the group goes back into the owner.
			_host.Remove( _child );
			
			foreach(BaseComponent c in _child)
			{
				c.Left -= _group.Left;
				c.Top -= _group.Top;
				c.Parent = _group;
			}
			
			_host.Add( _owner , _group );
		}

        /// <summary>
        /// Explains this instance.
        /// </summary>
        /// <returns></returns>
		public string explain()
		{
			return "群組物件";
		}

		#endregion

		#region IDisposable 成員
        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
		public virtual void Dispose()
		{
			_group = null;
			_owner = null;
			_child = null;
			_host = null;
		}

		#endregion
	}
}
