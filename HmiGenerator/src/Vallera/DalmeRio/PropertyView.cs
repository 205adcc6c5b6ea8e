/*
 * A dock panel that hosts one child editor control at a time and keeps it in step with the current
 * project. ShowPad swaps the child, moves the language and close subscriptions when the current
 * project has changed, then redraws the child and pushes the pad's font family into it.
 * RedrawAllContent reloads the localized caption and the system font name. Language changes reach
 * the child through INotifyLanguageChanged, or as a full redraw through RaiseLanguageChanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.UI;
using DevExpress.XtraEditors;

namespace Vallera.DalmeRio
{
	public class PropertyView : DevExpress.XtraEditors.XtraUserControl, IPropertyPad, IRedrawAllContent, IPadView
	{
		private System.ComponentModel.Container components;

		public PropertyView() : base()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// PropertyView
			// 
			this.Name = "PropertyView";
		
			this.ResumeLayout(false);
		}

		private Control _ChildControl;
		private IProject _project;

		/// <summary>
		/// Show EditPad
		/// </summary>
		/// <param name="control"></param>
		public void ShowPad(Control control)
		{
			// Showing the control that is already hosted returns at once, so no redraw, font
			// update or resubscription happens.
			if (_ChildControl == control)
			{
				return;
			}

			//Get Sevice
			ProjectService ps = (ProjectService)ServiceManager.GetService("ProjectService");
			// Open Project
			if (_project != ps.CurrentProject)
			{
				// Handlers come off the old project before the switch, so a replaced project no
				// longer drives this pad.
				if(_project != null)
				{
					_project.LanguageChanged -= new EventHandler(_project_LanguageChanged);
					_project.Closed -= new EventHandler(_project_Closied);
				}
				_project = ps.CurrentProject;

				if (_project != null)
				{
					_project.LanguageChanged += new EventHandler(_project_LanguageChanged);
					_project.Closed += new EventHandler(_project_Closied);
				}
			}

			if (control != null)
			{
				control.Dock = DockStyle.Fill;
				control.Parent = this;
				control.Visible = true;
			}
			// The new control is attached before the old one is detached, and passing null just
			// empties the pad.
			if (_ChildControl != null)
			{
				_ChildControl.Parent = null;
			}

			_ChildControl = control;

			if (_ChildControl != null)
			{
				if (_ChildControl is IRedrawAllContent)
				{
					
					((IRedrawAllContent)_ChildControl).RedrawAllContent();
				}
				UpdateAllFont(_ChildControl.Controls, this.Font);
			}
		}

		public new void Show()
		{
			base.Show ();
		}

		private void _project_LanguageChanged(object sender, System.EventArgs e)
		{
			IProject project = (IProject)sender;
			INotifyLanguageChanged listener = _ChildControl as INotifyLanguageChanged;
			if (listener != null)
			{
				listener.OnLanguageChanged(project.LangIndex);
			}
		}

		public void RedrawAllContent()
		{
			IResourceService rs = (IResourceService)ServiceManager.GetService("ResourceService");
			System.Resources.ResourceManager pad = rs.CreateResourceManager("Pad");
			this.Text = pad.GetString("PropertyView");
			pad.ReleaseAllResources();

			if (_ChildControl is IRedrawAllContent)
			{
				((IRedrawAllContent)_ChildControl).RedrawAllContent();
			}
			// 重绘文本界面

			PropertyService property = (PropertyService)ServiceManager.GetService("PropertyService");
			// The family comes from the SystemFontName property, defaulting to Tahoma, and the
			// pad's current size is kept.
			this.Font = new System.Drawing.Font((string)property.GetProperty("SystemFontName", "Tahoma"),
				this.Font.Size);
			UpdateAllFont(Controls, this.Font);
		}

		/// <param name="list"></param>
		/// <param name="font"></param>
		private void UpdateAllFont(ControlCollection list, System.Drawing.Font font)
		{
			// Recurses through every nested control. A control whose font equals the given one
			// gets that same instance; any other control gets a new font with the given name and
			// its own size, so a 12pt control under a 9pt Tahoma pad becomes 12pt Tahoma.
			foreach (Control item in list)
			{
				if (item.Font.Equals(font))
				{
					item.Font = font;
				}
				else
				{
					item.Font = new System.Drawing.Font(font.Name, item.Font.Size);
				}
				if (item.Controls.Count > 0)
				{
					UpdateAllFont(item.Controls, font);
				}
			}
		}

		private void _project_Closied(object sender, System.EventArgs e)
		{
			// Detaching the child on project close leaves the pad empty until ShowPad is called
			// again.
			if (_ChildControl != null)
			{
				_ChildControl.Parent = null;
				_ChildControl = null;
			}
		}

		/// <param name="langID"></param>
		public void RaiseLanguageChanged(string langID)
		{
			RedrawAllContent();
		}

		public string ID
		{
			get { return "PropertyPad"; }
		}

		public Control ControlHandle
		{
			get { return this; }
		}

	}
}
