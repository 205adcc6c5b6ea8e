using System;
using System.Windows.Forms;

namespace Vallera.DalmeRio
{
	/// <summary>
	/// Base of the nodes of the screen and object trees; the views pass label edits, open, delete,
	/// new screen/folder, drag and drop and the context menu on to the selected node.
	/// </summary>
	public abstract class CustomTreeNode : TreeNode
	{
		/// <summary>
		/// Sort level: nodes of a lower level come first among siblings.
		/// </summary>
		public new abstract int Level { get; }

		public virtual bool CanDrag
		{
			get { return false; }
		}

		public virtual bool CanDrop
		{
			get { return false; }
		}

		protected CustomTreeNode()
		{
		}

		public abstract void AfterLabelEdit(object sender, NodeLabelEditEventArgs e);

		public abstract void BeforeLabelEdit(object sender, NodeLabelEditEventArgs e);

		public abstract void ExecuteNewScreen();

		public abstract void ExecuteNewFolder();

		public abstract void ExecuteDelete();

		public virtual void ExecuteOpen()
		{
		}

		/// <summary>
		/// True when the node shows the given object (project, folder, screen or component).
		/// </summary>
		public abstract bool IsEqual(object value);

		public abstract int CompareTo(CustomTreeNode value);

		public abstract ContextMenu GetContextMenu();

		/// <summary>
		/// Moves what the node shows under the node it was dropped on.
		/// </summary>
		public virtual void DragDrop(TreeNode parentNode)
		{
		}
	}
}
