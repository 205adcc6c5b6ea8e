/*
 * An assembly-internal static hub for zoom changes: listeners attach to ZoomChanged, and any code
 * raises it through RaiseZoomChanged.
 */
using System;

namespace Vallera.DalmeRio
{
	/// <summary>
	/// Summary description for InternalEvents.
	/// </summary>
	internal class InternalEvents
	{
		private InternalEvents(){}
		
		public static EventHandler ZoomChanged;
		
		public static void RaiseZoomChanged(object sender,EventArgs e)
		{
			if(ZoomChanged != null)
				ZoomChanged(sender,e);
		}
		
	}
}
