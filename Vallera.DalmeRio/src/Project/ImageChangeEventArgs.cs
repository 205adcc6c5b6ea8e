/*
 * Event data that carries the array of image items affected by an image change.
 */
using System;
using System.Collections.Generic;

namespace Vallera.DalmeRio.Project {
	public class ImageChangeEventArgs : System.EventArgs {
		private ImageItem[] _list;
		public ImageItem[] List { get { return _list; } }

		public ImageChangeEventArgs(ImageItem[] list) {
			_list = list;
		}
	}
}
