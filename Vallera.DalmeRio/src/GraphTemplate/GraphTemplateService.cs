using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Vallera.DalmeRio.GraphTemplate.Base;
using Vallera.DalmeRio.Service;

namespace Vallera.DalmeRio.GraphTemplate
{
	/// <summary>
	/// Holds the graph template libraries (*.gtl) and lets the user pick one state template.
	/// A .gtl file is written with a Unicode BinaryWriter: Int32 version (2000), Int32 count, then
	/// count templates as StateTemplate.SaveToStream writes them; the library is named after the
	/// file. The log remembers the library and template picked last.
	/// </summary>
	public class GraphTemplateService : AbstractService
	{
		/// <summary>
		/// Library name to its templates (StateTemplate[]), sorted by name.
		/// </summary>
		private SortedList _libraries = new SortedList();
		private StateTemplate _selectPattern = null;
		private string _lastLibrary = "";
		private int _lastIndex = -1;

		public GraphTemplateService()
		{
		}

		#region 加载模板库
		/// <summary>
		/// Loads a library file; a library of the same name is replaced.
		/// </summary>
		public void LoadLibrary(string file)
		{
			FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read);
			try
			{
				BinaryReader r = new BinaryReader(fs, Encoding.Unicode);
				r.ReadInt32();	// version
				int count = r.ReadInt32();
				StateTemplate[] list = new StateTemplate[count];
				for (int i = 0; i < count; i++)
				{
					list[i] = new StateTemplate();
					list[i].LoadFromStream(fs);
				}
				_libraries[Path.GetFileNameWithoutExtension(file)] = list;
			}
			finally
			{
				fs.Close();
			}
		}
		#endregion

		#region 选择模板
		/// <summary>
		/// The template picked with the last ShowSelectDialog that ended with OK, or null.
		/// </summary>
		public StateTemplate GetSelectPattern()
		{
			return _selectPattern;
		}

		/// <summary>
		/// Shows the libraries and their templates; OK (or a double click on a template) picks the
		/// selected template and returns DialogResult.OK. With nothing selected it returns Cancel.
		/// </summary>
		public DialogResult ShowSelectDialog(IWin32Window owner)
		{
			Form form = new Form();
			ComboBox libraryCB = new ComboBox();
			PictureView view = new PictureView();
			Button okBT = new Button();
			Button cancelBT = new Button();
			Panel bottom = new Panel();

			form.Text = "Graph Template";
			form.StartPosition = FormStartPosition.CenterParent;
			form.ClientSize = new Size(336, 400);
			form.MinimizeBox = false;
			form.MaximizeBox = false;
			form.ShowInTaskbar = false;

			libraryCB.Dock = DockStyle.Top;
			libraryCB.DropDownStyle = ComboBoxStyle.DropDownList;
			foreach (string name in _libraries.Keys)
			{
				libraryCB.Items.Add(name);
			}

			view.Dock = DockStyle.Fill;
			okBT.Text = "OK";
			okBT.DialogResult = DialogResult.OK;
			okBT.SetBounds(168, 8, 75, 24);
			cancelBT.Text = "Cancel";
			cancelBT.DialogResult = DialogResult.Cancel;
			cancelBT.SetBounds(252, 8, 75, 24);
			bottom.Dock = DockStyle.Bottom;
			bottom.Height = 40;
			bottom.Controls.Add(okBT);
			bottom.Controls.Add(cancelBT);
			form.Controls.Add(view);
			form.Controls.Add(libraryCB);
			form.Controls.Add(bottom);
			form.AcceptButton = okBT;
			form.CancelButton = cancelBT;

			StateTemplate[] current = new StateTemplate[0];
			view.OnLoadImage += delegate(PictureView sender, LoadImageEventArgs e)
			{
				if (e.Index >= 0 && e.Index < current.Length)
				{
					e.Image = current[e.Index].GetImage(0);
					e.Label = current[e.Index].Name;
				}
			};
			libraryCB.SelectedIndexChanged += delegate(object sender, EventArgs e)
			{
				view.Clear();
				current = (StateTemplate[])_libraries[libraryCB.SelectedItem];
				view.Add(current.Length);
			};
			view.DoubleClick += delegate(object sender, EventArgs e)
			{
				if (view.SelectIndex >= 0)
				{
					form.DialogResult = DialogResult.OK;
				}
			};

			if (libraryCB.Items.Count > 0)
			{
				int libraryIndex = libraryCB.Items.IndexOf(_lastLibrary);
				libraryCB.SelectedIndex = libraryIndex < 0 ? 0 : libraryIndex;
				if (libraryIndex >= 0 && _lastIndex < current.Length)
				{
					view.SelectIndex = _lastIndex;
				}
			}

			DialogResult result = form.ShowDialog(owner);
			if (result == DialogResult.OK && view.SelectIndex >= 0 && view.SelectIndex < current.Length)
			{
				_selectPattern = current[view.SelectIndex];
				_lastLibrary = (string)libraryCB.SelectedItem;
				_lastIndex = view.SelectIndex;
			}
			else
			{
				result = DialogResult.Cancel;
			}
			view.Clear();
			form.Dispose();
			return result;
		}
		#endregion

		#region 记录
		/// <summary>
		/// Reads the last pick written by Log_SaveToFile: line 1 the library name, line 2 the
		/// template index.
		/// </summary>
		public void Log_LoadFromFile(string file)
		{
			StreamReader r = new StreamReader(file, Encoding.UTF8);
			try
			{
				string library = r.ReadLine();
				string indexLine = r.ReadLine();
				int index;
				if (library != null && indexLine != null && int.TryParse(indexLine, out index))
				{
					_lastLibrary = library;
					_lastIndex = index;
				}
			}
			finally
			{
				r.Close();
			}
		}

		public void Log_SaveToFile(string file)
		{
			StreamWriter w = new StreamWriter(file, false, Encoding.UTF8);
			try
			{
				w.WriteLine(_lastLibrary);
				w.WriteLine(_lastIndex.ToString());
			}
			finally
			{
				w.Close();
			}
		}
		#endregion
	}
}
