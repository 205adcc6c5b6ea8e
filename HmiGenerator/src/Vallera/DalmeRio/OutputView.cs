/*
 * Dockable pad that lists output messages in a three-column list: type, time and text. Callers
 * clear it and add plain text lines or IOutputMessage objects. Each row keeps its message in Tag
 * so a double-click can call that message's Run. RedrawAllContent, also triggered by a language
 * change, reapplies the system font and the localized caption.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Service;

namespace Vallera.DalmeRio
{
	/// <summary>
	/// Pad listing the messages of compile and check runs: the type, the time and the text of
	/// each message. Double-clicking a structured message runs it (e.g. selects the component the
	/// message is about).
	/// </summary>
	public class OutputView : UserControl, IOutputPad, IRedrawAllContent, IPadView
	{
		private ListView listView1;
		private ColumnHeader columnType;
		private ColumnHeader columnTime;
		private ColumnHeader columnText;

		public OutputView()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.listView1 = new ListView();
			this.columnType = new ColumnHeader();
			this.columnTime = new ColumnHeader();
			this.columnText = new ColumnHeader();
			this.SuspendLayout();
			this.columnType.Text = "Type";
			this.columnType.Width = 70;
			this.columnTime.Text = "Time";
			this.columnTime.Width = 70;
			this.columnText.Text = "Message";
			this.columnText.Width = 800;
			this.listView1.Columns.AddRange(new ColumnHeader[] { this.columnType, this.columnTime, this.columnText });
			this.listView1.Dock = DockStyle.Fill;
			this.listView1.FullRowSelect = true;
			this.listView1.HideSelection = false;
			this.listView1.MultiSelect = false;
			this.listView1.View = View.Details;
			this.listView1.Name = "listView1";
			this.listView1.DoubleClick += new EventHandler(listView1_DoubleClick);
			this.Controls.Add(this.listView1);
			this.Name = "OutputView";
			this.Size = new Size(600, 180);
			this.Text = "Output View";
			this.ResumeLayout(false);
		}

		#region IOutputPad
		public void ClearMessage()
		{
			listView1.Items.Clear();
		}

		/// <summary>
		/// A plain line, e.g. a progress note of the compiler.
		/// </summary>
		public void Message(string text)
		{
			// A plain line has an empty type column and a null Tag, so double-clicking it does
			// nothing.
			AddItem(new ListViewItem(new string[] { "", DateTime.Now.ToString("HH:mm:ss"), text }), null);
		}

		public void Message(IOutputMessage message)
		{
			ListViewItem item = new ListViewItem(new string[] {
				message.MessageType.ToString(), message.DateTime.ToString("HH:mm:ss"), message.Text });
			// Error and MACROERROR rows are red and Warning rows are dark orange; every other type
			// keeps the default color.
			if (message.MessageType == MessageType.Error || message.MessageType == MessageType.MACROERROR)
				item.ForeColor = Color.Red;
			else if (message.MessageType == MessageType.Warning)
				item.ForeColor = Color.DarkOrange;
			AddItem(item, message);
		}
		#endregion

		private void AddItem(ListViewItem item, IOutputMessage message)
		{
			item.Tag = message;
			listView1.Items.Add(item);
			// Scrolls to the new row. Update then repaints the list at once rather than waiting
			// for the message loop.
			item.EnsureVisible();
			// Long checks write many lines; the pad is repainted as they come.
			listView1.Update();
		}

		private void listView1_DoubleClick(object sender, EventArgs e)
		{
			if (listView1.SelectedItems.Count == 0)
				return;
			// Only rows added from an IOutputMessage carry a runnable Tag.
			IOutputMessage message = listView1.SelectedItems[0].Tag as IOutputMessage;
			if (message != null)
				message.Run();
		}

		#region IRedrawAllContent
		public void RedrawAllContent()
		{
			PropertyService ps = (PropertyService)ServiceManager.GetService("PropertyService");
			IResourceService rs = (IResourceService)ServiceManager.GetService("ResourceService");
			// Without either service, the current font and caption are kept.
			if (ps == null || rs == null)
				return;
			// Only the font family changes; the current size is kept.
			this.Font = new Font((string)ps.GetProperty("SystemFontName", "Tahoma"), this.Font.Size);
			ResourceManager rm = rs.CreateResourceManager("Menu.NewMenuText");
			string text = rm.GetString("miOutputView.Caption");
			// If the resource string is missing, the current caption is kept.
			if (text != null)
				this.Text = text;
		}
		#endregion

		#region IPadView
		public string ID
		{
			get { return "OutputPad"; }
		}

		public Control ControlHandle
		{
			get { return this; }
		}

		/// <summary>
		/// The language id is not used; a language change simply reapplies the font and the
		/// caption.
		/// </summary>
		public void RaiseLanguageChanged(string langID)
		{
			RedrawAllContent();
		}
		#endregion
	}
}
