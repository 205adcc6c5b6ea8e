using System;

namespace Vallera.DalmeRio.UI.ImageListViews
{
	/// <summary>
	/// One picture file listed by ImageListView: its path and the text shown under its thumbnail.
	/// The thumbnail itself lives in the view's ImageList, so the item holds no image.
	/// </summary>
	public class ImageListViewItem : IDisposable
	{
		public string FilePath = "";
		public string Text = "";

		/// <summary>
		/// Drops the references; the item is not used after the list is rebuilt.
		/// </summary>
		public void Dispose()
		{
			FilePath = null;
			Text = null;
		}
	}
}
