/*
 * Shows the MqttManager's brokers, subscribe topics and publish topics on three tabs, each a
 * details list whose items carry their model object in Tag. Add creates an item with a numbered
 * ID, stores it in the manager at once and opens it for editing; Edit and double-click open the
 * selected item; Delete removes it from the manager. Editing goes through a FieldEditorPanel that
 * writes each change straight into the object, so there is no cancel, and each action ends by
 * rebuilding all three lists.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Vallera.DalmeRio.Project.F7000
{
	/// <summary>
	/// Document window for the project's MQTT brokers, subscribe topics and publish topics:
	/// one list per kind with Add, Edit (also by double-click) and Delete.
	/// </summary>
	public class MqttEditor : DevExpress.XtraEditors.XtraForm
	{
		private IProject _project;
		private MqttManager _manager;
		private ListView connList;
		private ListView subList;
		private ListView pubList;

		public MqttEditor(IProject project)
		{
			_project = project;
			_manager = (MqttManager)project.GetManager("MqttManager");
			this.Text = "MQTT";
			this.ClientSize = new Size(560, 420);
			TabControl tabs = new TabControl();
			tabs.Dock = DockStyle.Fill;
			connList = AddTab(tabs, "Broker", new string[] { "ID", "Broker", "Port" }, new EventHandler(addConn_Click));
			subList = AddTab(tabs, "Subscribe", new string[] { "ID", "Topic", "Broker" }, new EventHandler(addSub_Click));
			pubList = AddTab(tabs, "Publish", new string[] { "ID", "Topic", "Broker" }, new EventHandler(addPub_Click));
			this.Controls.Add(tabs);
			FillLists();
		}

		public IProject IProject
		{
			get { return _project; }
		}

		private ListView AddTab(TabControl tabs, string text, string[] columns, EventHandler add)
		{
			TabPage page = new TabPage(text);
			ListView list = new ListView();
			list.View = View.Details;
			list.FullRowSelect = true;
			list.HideSelection = false;
			list.MultiSelect = false;
			list.Dock = DockStyle.Fill;
			foreach (string c in columns) list.Columns.Add(c, 170);
			// Double-click and the Edit button share edit_Click; ListOf finds the list from either
			// sender.
			list.DoubleClick += new EventHandler(edit_Click);
			FlowLayoutPanel buttons = new FlowLayoutPanel();
			buttons.Dock = DockStyle.Bottom;
			buttons.Height = 32;
			buttons.Controls.Add(NewButton("Add", add));
			buttons.Controls.Add(NewButton("Edit", new EventHandler(edit_Click)));
			buttons.Controls.Add(NewButton("Delete", new EventHandler(delete_Click)));
			// The button strip carries its page's list in Tag, which ListOf reads through a
			// button's Parent.
			buttons.Tag = list;
			page.Controls.Add(list);
			page.Controls.Add(buttons);
			tabs.TabPages.Add(page);
			return list;
		}

		private static Button NewButton(string text, EventHandler click)
		{
			Button b = new Button();
			b.Text = text;
			b.Click += click;
			return b;
		}

		private string BrokerName(Guid guid)
		{
			MQConnection c = _manager.GetMQConnection(guid);
			// A topic whose broker Guid matches no connection, for example after that broker was
			// deleted, shows an empty Broker column.
			return c == null ? "" : c.ConnectionID;
		}

		private void FillLists()
		{
			connList.Items.Clear();
			foreach (MQConnection c in _manager.MQConnections)
				connList.Items.Add(new ListViewItem(new string[] { c.ConnectionID, c.BrokerIP, c.BrokerPort.ToString() })).Tag = c;
			subList.Items.Clear();
			foreach (MQSubTopic t in _manager.MQSubTopics)
				subList.Items.Add(new ListViewItem(new string[] { t.TopicID, t.Topic, BrokerName(t.ConnectionGuid) })).Tag = t;
			pubList.Items.Clear();
			foreach (MQPubTopic t in _manager.MQPubTopics)
				pubList.Items.Add(new ListViewItem(new string[] { t.TopicID, t.Topic, BrokerName(t.ConnectionGuid) })).Tag = t;
		}

		/// <summary>
		/// The list of the page whose button or list raised the event.
		/// </summary>
		private static ListView ListOf(object sender)
		{
			if (sender is ListView) return (ListView)sender;
			return (ListView)((Control)sender).Parent.Tag;
		}

		/// <summary>
		/// Edits the object in place; topics also choose their broker.
		/// </summary>
		private void EditItem(object item)
		{
			Form dialog = new Form();
			dialog.Text = "MQTT";
			dialog.ClientSize = new Size(360, 420);
			dialog.StartPosition = FormStartPosition.CenterParent;
			// ConnectionGuid is left out of the generic rows because the broker combo box below
			// replaces it; Class is left out as well.
			FieldEditorPanel panel = new FieldEditorPanel(item, _project, "ConnectionGuid", "Class");
			panel.Dock = DockStyle.Fill;
			panel.Changed += delegate { _project.ProjectSaved = false; };
			System.Reflection.PropertyInfo broker = item.GetType().GetProperty("ConnectionGuid");
			if (broker != null)
			{
				ComboBox cb = new ComboBox();
				cb.DropDownStyle = ComboBoxStyle.DropDownList;
				foreach (MQConnection c in _manager.MQConnections)
				{
					cb.Items.Add(c);
					// If no connection has the topic's Guid, nothing is selected; the change
					// handler is attached only after this loop, so selecting here writes nothing
					// back.
					if (c.Guid == (Guid)broker.GetValue(item, null)) cb.SelectedItem = c;
				}
				cb.SelectedIndexChanged += delegate
				{
					broker.SetValue(item, ((MQConnection)cb.SelectedItem).Guid, null);
					_project.ProjectSaved = false;
				};
				panel.AddRow("Broker", cb);
			}
			Button close = new Button();
			close.Text = "Close";
			close.Dock = DockStyle.Bottom;
			close.DialogResult = DialogResult.OK;
			dialog.Controls.Add(panel);
			dialog.Controls.Add(close);
			// The object was already changed while the modal dialog was open, so the lists are
			// simply rebuilt afterwards.
			dialog.ShowDialog(this);
			FillLists();
		}

		private void addConn_Click(object sender, EventArgs e)
		{
			MQConnection c = new MQConnection();
			// The number is the count of existing brokers plus one: with two brokers the new one
			// is Broker3.
			c.ConnectionID = "Broker" + (_manager.MQConnections.Length + 1).ToString();
			_manager.AddMQConnection(c);
			_project.ProjectSaved = false;
			EditItem(c);
		}

		private void addSub_Click(object sender, EventArgs e)
		{
			MQSubTopic t = new MQSubTopic();
			t.TopicID = "Sub" + (_manager.MQSubTopics.Length + 1).ToString();
			// A new topic is tied to the first broker when there is one; otherwise its
			// ConnectionGuid keeps its default.
			if (_manager.MQConnections.Length > 0) t.ConnectionGuid = _manager.MQConnections[0].Guid;
			_manager.AddMQSubTopic(t);
			_project.ProjectSaved = false;
			EditItem(t);
		}

		private void addPub_Click(object sender, EventArgs e)
		{
			MQPubTopic t = new MQPubTopic();
			t.TopicID = "Pub" + (_manager.MQPubTopics.Length + 1).ToString();
			if (_manager.MQConnections.Length > 0) t.ConnectionGuid = _manager.MQConnections[0].Guid;
			_manager.AddMQPubTopic(t);
			_project.ProjectSaved = false;
			EditItem(t);
		}

		private void edit_Click(object sender, EventArgs e)
		{
			ListView list = ListOf(sender);
			if (list.SelectedItems.Count == 1) EditItem(list.SelectedItems[0].Tag);
		}

		private void delete_Click(object sender, EventArgs e)
		{
			ListView list = ListOf(sender);
			if (list.SelectedItems.Count != 1) return;
			object item = list.SelectedItems[0].Tag;
			// Anything that is neither a connection nor a subscribe topic is taken as a publish
			// topic; deleting a broker leaves topics that name it in place.
			if (item is MQConnection) _manager.RemoveMQConnection((MQConnection)item);
			else if (item is MQSubTopic) _manager.RemoveMQSubTopic((MQSubTopic)item);
			else _manager.RemoveMQPubTopic((MQPubTopic)item);
			_project.ProjectSaved = false;
			FillLists();
		}
	}
}
