using System;
using System.Windows.Forms;

namespace Vallera.DalmeRio.UI
{
	/// <summary>
	/// TreeView whose BeginEdit starts label editing of the selected node, even when LabelEdit is
	/// off; LabelEdit returns to its former value when that edit ends.
	/// </summary>
	public class SF_TreeViewEx : System.Windows.Forms.TreeView
	{
		private bool _RestoreLabelEdit = false;

		/// <summary>
		/// Does nothing when no node is selected.
		/// </summary>
		public void BeginEdit()
		{
			TreeNode node = SelectedNode;
			if(node == null)
			{
				return;
			}
			if(!LabelEdit)
			{
				LabelEdit = true;
				_RestoreLabelEdit = true;
			}
			node.BeginEdit();
		}

		protected override void OnAfterLabelEdit(NodeLabelEditEventArgs e)
		{
			base.OnAfterLabelEdit(e);
			if(_RestoreLabelEdit)
			{
				_RestoreLabelEdit = false;
				// Switched back after the notification has returned, not while the edit box closes.
				BeginInvoke(new MethodInvoker(this.EndLabelEdit));
			}
		}

		private void EndLabelEdit()
		{
			LabelEdit = false;
		}
	}
}
