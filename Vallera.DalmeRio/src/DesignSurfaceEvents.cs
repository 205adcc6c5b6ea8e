using System;
using Vallera.DalmeRio.Component;

namespace Vallera.DalmeRio
{
	//加入新的 shape 委託
	public delegate void OnCreateEventHandler( object sender, System.Type containerType , ref BaseComponent NewComponent );

	//加入移動 shape 委託
	public delegate void OnComponentMoveHandler( object sender, ref bool CancelMove );

	//加入改變 shape 大小委託
	public delegate void OnComponentSizeChangeHandler( object sender, ref bool CancelChange );
}
