/*
 * Provides user commands that act on whatever document or project the workbench currently has
 * open, plus a link that mirrors an action's state onto a DevExpress bar combo box. Each action
 * looks up its services by string name through ServiceManager on every call: Run does the work,
 * and UpdateState sets Enabled and Checked from the active document or the current project. The
 * lock command flips its own Checked flag, writes that flag to every selected component and then
 * redraws. Closing a project can prompt to save first, and the project is removed only after the
 * save and CloseProject both succeed.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Design;
using Vallera.DalmeRio.Component;

namespace Vallera.DalmeRio.Command
{
	/// <summary>
	/// Sends a horizontal lean-left request to the active document, but only when that document
	/// implements IOrderEditing.
	/// </summary>
	public class ActHLeanLeft : AbstractAction
	{
		public ActHLeanLeft(string actionID) : base(actionID)
		{
		}

        /// <summary>
        /// Returns without doing anything when the active document is missing or is not
        /// IOrderEditing, so running it while disabled is harmless.
        /// </summary>
        public override void Run(object param)
        {
            WorkbenchService ws = (WorkbenchService)ServiceManager.GetService("WorkbenchService");
            IOrderEditing order = ws.ActiveDocument as IOrderEditing;

            if (order == null)
            {
                return;
            }
            order.HorizontalLeanLeft();
        }
       

        /// <summary>
        /// Uses the same IOrderEditing test as Run, so the command is enabled exactly when Run
        /// would act.
        /// </summary>
        public override void UpdateState()
		{
            WorkbenchService ws = (WorkbenchService)ServiceManager.GetService("WorkbenchService");
            IOrderEditing order = ws.ActiveDocument as IOrderEditing;

            if (order == null)
            {
                Enabled = false;
                return;
            }
            Enabled = true;
            
		}
	}

    public class ActLocked : AbstractAction
    {
        public ActLocked(string actionID) : base(actionID) { }
        public override void Run(object param)
        {
            WorkbenchService ws = (WorkbenchService)ServiceManager.GetService("WorkbenchService");
            IDesignWindow designWindow = ws.ActiveDocument as IDesignWindow;

            if (designWindow == null)
            {
                return;
            }

            // The flag is flipped before the loop, so the new value is what gets written to each
            // selected component; for example, an unchecked command locks every selected component
            // and becomes checked.
            Checked = !Checked;
            for (int i = 0; i < designWindow.DesignSurface.SelectedComponent.Length; i++)
            {
                designWindow.DesignSurface.SelectedComponent[i].Locked = Checked;
            
            }
            // Redraws the design surface once after all the selected components have been updated.
            designWindow.DesignSurface.RedrawContent(false);
         
            
        }

        public override void UpdateState()
        {
            WorkbenchService ws = (WorkbenchService)ServiceManager.GetService("WorkbenchService");
            if (ws.ActiveDocument is IDesignWindow == false)
            {
                this.Checked = false;
                this.Enabled = false;
                return;
            }
            // Checked comes from the surface's own Locked flag and not from the selected
            // components, so the next Run toggles whatever value UpdateState last set.
            Checked = ((IDesignWindow)ws.ActiveDocument).DesignSurface.Locked;
            this.Enabled = true;

        }
    }



    public class ActCloseProject : AbstractAction
    {
        /// <summary>
        /// Subscribing here lets Enabled follow project changes right away, without waiting for
        /// UpdateState; the ProjectService keeps a reference to this action through the handler.
        /// </summary>
        public ActCloseProject(string actionID) : base(actionID) 
        {
            ProjectService ps = (ProjectService)ServiceManager.GetService("ProjectService");
            ps.CurrentProjectChanged += new EventHandler(ps_CurrentProjectChanged);
        }
        public override void Run(object param)
        {
            WorkbenchService ws = (WorkbenchService)ServiceManager.GetService("WorkbenchService");
            ProjectService ps = (ProjectService)ServiceManager.GetService("ProjectService");
            IResourceService resService = (IResourceService)ServiceManager.GetService("ResourceService");
            System.Resources.ResourceManager res_MsgText = resService.CreateResourceManager("MessageText");

            if (ps.CurrentProject == null)
            {
                return;
            }


            // An unsaved project prompts Yes, No or Cancel. Yes runs ActSaveProject and stops if
            // the project is still unsaved afterwards, No closes without saving, and Cancel stops.
            if (ps.CurrentProject.ProjectSaved == false)
            {
                DialogResult dr = XtraMessageBox.Show(Form.ActiveForm, res_MsgText.GetString("$Msg_CloseProjectQuestion"), res_MsgText.GetString("$Msg_CloseProject"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                
                
                if (dr == DialogResult.Yes)
                {
                    ActionService actionService = (ActionService)ServiceManager.GetService("ActionService");
                    actionService["ActSaveProject"].Run(null);
                    if (ps.CurrentProject.ProjectSaved == false)
                    {
                        return;
                    }
                }
                else if (dr == DialogResult.Cancel)
                {

                    return;
                }

            }

            // If CloseProject reports failure, the project is not removed and stays current.
            if (ps.CurrentProject.CloseProject() == false)
            {
                return;
            }

            ps.RemoveProject(ps.CurrentProject);

            GC.Collect();
        }

        /// <summary>
        /// Casts the sender to ProjectService, so the event must be raised with the service itself
        /// as sender.
        /// </summary>
        private void ps_CurrentProjectChanged(object sender, EventArgs e)
        {
            ProjectService ps = (ProjectService)sender;
            this.Enabled = ps.CurrentProject != null;
        }

        public override void UpdateState()
        {
            ProjectService ps = (ProjectService)ServiceManager.GetService("ProjectService");
            this.Enabled = ps.CurrentProject != null;
        }
    }

    /// <summary>
    /// Pushes an action's enabled state, caption, hint, visibility and edit value onto one
    /// BarEditItem; checked, radio-check and image index changes are ignored.
    /// </summary>
    public class XtraComboBoxItemLink : IActionLink
    {
        private BarEditItem _component;

        public XtraComboBoxItemLink(BarEditItem item)
        {
            this._component = item;
        }

        #region IActionLink 成員
        /// <summary>
        /// Copies only Enabled, Caption and Hint at setup; visibility and the edit value change
        /// only through their own callbacks.
        /// </summary>
        public void OnInitial(IAction action)
        {
            _component.Enabled = action.Enabled;
            _component.Caption = action.Caption;
            _component.Hint = action.Hint;
        }

        public object Component
        {
            get
            {
                return _component;
            }
        }

        public void OnEnabledChanged(bool value)
        {
            _component.Enabled = value;
        }

        public void OnCheckedChanged(bool value)
        {
        }

        public void OnRadioCheckChanged(bool value)
        {
        }

        public void OnVisibleChanged(bool value)
        {
            // True maps to Always and false to Never, so the item is either always shown or always
            // hidden.
            if (value)
            {
                _component.Visibility = BarItemVisibility.Always;
            }
            else
            {
                _component.Visibility = BarItemVisibility.Never;
            }
        }

        public void OnCaptionChanged(string value)
        {
            _component.Caption = value;
        }

        public void OnHintChanged(string value)
        {
            _component.Hint = value;
        }


        public void OnImageIndexChanged(int value)
        {
        }

        /// <summary>
        /// Does nothing when the item's editor is not a RepositoryItemComboBox. When no list entry
        /// matches, the selection is cleared to null rather than holding a value that is not in the
        /// list.
        /// </summary>
        public void OnEditValueChanged(object value)
        {
            RepositoryItemComboBox combox = _component.Edit as RepositoryItemComboBox;
            if (combox != null)
            {

                for (int i = 0; i < combox.Items.Count; i++)
                {
                    // Matches by value equality, so an equal but distinct object is still
                    // selected.
                    if (object.Equals(combox.Items[i], value))
                    {
                        _component.EditValue = combox.Items[i];
                        return;
                    }
                }

                _component.EditValue = null;
            }
        }
        #endregion

        /// <summary>
        /// Replaces the whole list. The editor must be a RepositoryItemComboBox because, unlike
        /// OnEditValueChanged, this method does not check for null.
        /// </summary>
        public void SetListItem(object[] items)
        {
            RepositoryItemComboBox combox = _component.Edit as RepositoryItemComboBox;
            combox.Items.Clear();
            combox.Items.AddRange(items);
        }

        /// <summary>
        /// Same replacement as the array overload, taking entries from any ICollection.
        /// </summary>
        public void SetListItem(ICollection items)
        {
            RepositoryItemComboBox combox = _component.Edit as RepositoryItemComboBox;
            combox.Items.Clear();
            combox.Items.AddRange(items);
        }

    }
}
