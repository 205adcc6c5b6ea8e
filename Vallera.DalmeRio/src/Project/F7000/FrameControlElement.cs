/*
 * A DevExpress user control that edits the frame settings stored in a FrameControlManager's
 * FrameStructure: monitoring with a read variable and a clear flag, and notification with a write
 * variable. The Project setter must run with a non-null project before Refresh or any change
 * handler, because it fetches the manager and hands the project to both variable pickers. Refresh
 * copies the structure into the controls, and each handler writes its control back into the
 * structure at once. RedrawAllContent reloads the captions from resources for the current UI
 * language.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.UI;

namespace Vallera.DalmeRio.Project.F7000
{

    public class FrameControlElement : XtraUserControl, IRedrawAllContent
    {
        /// <summary>
        /// Base-name prefix for the caption resources; RedrawAllContent appends the UI language to
        /// pick the resource set.
        /// </summary>
        private const string ResourceSpace = "Vallera.DalmeRio.Project.GuiEditor.ScreenControlView.Resource.";

        private VarComboBox ReadVarCB;
        private VarComboBox WriteVarCB;
        private Label ReadLB;
        private Label WriteLB;
        private GroupControl MonitorGB;
        private CheckEdit MonitorIsUseCK;
        private PanelControl panel1;
        private GroupControl NotifyGB;
        private CheckEdit NotifyIsUseCK;
        private PanelControl panel2;
        private CheckEdit checkEdit1;
        private Container components;

        private IProject _ip;
        /// <summary>
        /// Owner of the FrameStructure that every control reads from and writes to; looked up by
        /// name from the project.
        /// </summary>
        private FrameControlManager _manager;

        public FrameControlElement()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.ReadVarCB = new Vallera.DalmeRio.VarComboBox();
            this.ReadLB = new System.Windows.Forms.Label();
            this.WriteLB = new System.Windows.Forms.Label();
            this.WriteVarCB = new Vallera.DalmeRio.VarComboBox();
            this.MonitorGB = new DevExpress.XtraEditors.GroupControl();
            this.panel1 = new DevExpress.XtraEditors.PanelControl();
            this.checkEdit1 = new DevExpress.XtraEditors.CheckEdit();
            this.MonitorIsUseCK = new DevExpress.XtraEditors.CheckEdit();
            this.NotifyGB = new DevExpress.XtraEditors.GroupControl();
            this.panel2 = new DevExpress.XtraEditors.PanelControl();
            this.NotifyIsUseCK = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.MonitorGB)).BeginInit();
            this.MonitorGB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MonitorIsUseCK.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NotifyGB)).BeginInit();
            this.NotifyGB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panel2)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NotifyIsUseCK.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // ReadVarCB
            // 
            this.ReadVarCB.ChoiceVarId = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.ReadVarCB.fArray = true;
            this.ReadVarCB.fBool = false;
            this.ReadVarCB.fByte = false;
            this.ReadVarCB.fChar = false;
            this.ReadVarCB.fDWord = true;
            this.ReadVarCB.fFloat = false;
            this.ReadVarCB.fInt = true;
            this.ReadVarCB.fLong = true;
            this.ReadVarCB.fString = false;
            this.ReadVarCB.fWord = true;
            this.ReadVarCB.Location = new System.Drawing.Point(120, 8);
            this.ReadVarCB.Name = "ReadVarCB";
            this.ReadVarCB.Project = null;
            this.ReadVarCB.Size = new System.Drawing.Size(272, 24);
            this.ReadVarCB.TabIndex = 2;
            this.ReadVarCB.ChoiceChanged += new System.EventHandler(this.ReadVarCB_ChoiceChanged);
            // 
            // ReadLB
            // 
            this.ReadLB.Location = new System.Drawing.Point(32, 8);
            this.ReadLB.Name = "ReadLB";
            this.ReadLB.Size = new System.Drawing.Size(88, 23);
            this.ReadLB.TabIndex = 3;
            this.ReadLB.Text = "Read Varivale";
            this.ReadLB.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // WriteLB
            // 
            this.WriteLB.Location = new System.Drawing.Point(32, 8);
            this.WriteLB.Name = "WriteLB";
            this.WriteLB.Size = new System.Drawing.Size(88, 24);
            this.WriteLB.TabIndex = 3;
            this.WriteLB.Text = "Write Variable";
            this.WriteLB.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // WriteVarCB
            // 
            this.WriteVarCB.ChoiceVarId = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.WriteVarCB.fArray = true;
            this.WriteVarCB.fBool = false;
            this.WriteVarCB.fByte = false;
            this.WriteVarCB.fChar = false;
            this.WriteVarCB.fDWord = true;
            this.WriteVarCB.fFloat = false;
            this.WriteVarCB.fInt = true;
            this.WriteVarCB.fLong = true;
            this.WriteVarCB.fString = false;
            this.WriteVarCB.fWord = true;
            this.WriteVarCB.Location = new System.Drawing.Point(120, 8);
            this.WriteVarCB.Name = "WriteVarCB";
            this.WriteVarCB.Project = null;
            this.WriteVarCB.Size = new System.Drawing.Size(272, 24);
            this.WriteVarCB.TabIndex = 2;
            this.WriteVarCB.ChoiceChanged += new System.EventHandler(this.WriteVarCB_ChoiceChanged);
            // 
            // MonitorGB
            // 
            this.MonitorGB.Controls.Add(this.panel1);
            this.MonitorGB.Controls.Add(this.MonitorIsUseCK);
            this.MonitorGB.Location = new System.Drawing.Point(8, 8);
            this.MonitorGB.Name = "MonitorGB";
            this.MonitorGB.Size = new System.Drawing.Size(440, 120);
            this.MonitorGB.TabIndex = 9;
            this.MonitorGB.Text = "Monitor";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.checkEdit1);
            this.panel1.Controls.Add(this.ReadVarCB);
            this.panel1.Controls.Add(this.ReadLB);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Enabled = false;
            this.panel1.Location = new System.Drawing.Point(2, 54);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(436, 64);
            this.panel1.TabIndex = 4;
            this.panel1.Text = "panelControl1";
            // 
            // checkEdit1
            // 
            this.checkEdit1.Location = new System.Drawing.Point(120, 40);
            this.checkEdit1.Name = "checkEdit1";
            this.checkEdit1.Properties.Caption = "The variable will be set as \'0\' after changing screen.";
            this.checkEdit1.Size = new System.Drawing.Size(312, 19);
            this.checkEdit1.TabIndex = 4;
            this.checkEdit1.CheckedChanged += new System.EventHandler(this.checkEdit1_CheckedChanged);
            // 
            // MonitorIsUseCK
            // 
            this.MonitorIsUseCK.Location = new System.Drawing.Point(8, 24);
            this.MonitorIsUseCK.Name = "MonitorIsUseCK";
            this.MonitorIsUseCK.Properties.AutoHeight = false;
            this.MonitorIsUseCK.Properties.Caption = "checkEdit1";
            this.MonitorIsUseCK.Size = new System.Drawing.Size(392, 32);
            this.MonitorIsUseCK.TabIndex = 0;
            this.MonitorIsUseCK.CheckedChanged += new System.EventHandler(this.MonitorIsUseCK_CheckedChanged);
            // 
            // NotifyGB
            // 
            this.NotifyGB.Controls.Add(this.panel2);
            this.NotifyGB.Controls.Add(this.NotifyIsUseCK);
            this.NotifyGB.Location = new System.Drawing.Point(8, 136);
            this.NotifyGB.Name = "NotifyGB";
            this.NotifyGB.Size = new System.Drawing.Size(440, 104);
            this.NotifyGB.TabIndex = 10;
            this.NotifyGB.Text = "groupControl1";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.WriteLB);
            this.panel2.Controls.Add(this.WriteVarCB);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Enabled = false;
            this.panel2.Location = new System.Drawing.Point(2, 62);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(436, 40);
            this.panel2.TabIndex = 2;
            this.panel2.Text = "panelControl1";
            // 
            // NotifyIsUseCK
            // 
            this.NotifyIsUseCK.Location = new System.Drawing.Point(8, 24);
            this.NotifyIsUseCK.Name = "NotifyIsUseCK";
            this.NotifyIsUseCK.Properties.AutoHeight = false;
            this.NotifyIsUseCK.Properties.Caption = "checkEdit1";
            this.NotifyIsUseCK.Size = new System.Drawing.Size(392, 32);
            this.NotifyIsUseCK.TabIndex = 1;
            this.NotifyIsUseCK.CheckedChanged += new System.EventHandler(this.NotifyIsUseCK_CheckedChanged);
            // 
            // FrameControlElement
            // 
            this.Controls.Add(this.NotifyGB);
            this.Controls.Add(this.MonitorGB);
            this.Name = "FrameControlElement";
            this.Size = new System.Drawing.Size(464, 248);
            ((System.ComponentModel.ISupportInitialize)(this.MonitorGB)).EndInit();
            this.MonitorGB.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MonitorIsUseCK.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NotifyGB)).EndInit();
            this.NotifyGB.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panel2)).EndInit();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.NotifyIsUseCK.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        public IProject Project
        {
            set
            {
                _ip = value;
                // A null project only clears _ip; the manager and the pickers keep their previous
                // project.
                if (value != null)
                {
                    _manager = (FrameControlManager) _ip.GetManager("FrameControlManager");
                    ReadVarCB.Project =  _ip;
                    WriteVarCB.Project =  _ip;
                }
            }
        }

        public override void Refresh()
        {
            // Setting Checked raises CheckedChanged when the value differs, which also enables or
            // disables the matching panel.
            MonitorIsUseCK.Checked = _manager.FrameStructure.Enable_Monitor;
            NotifyIsUseCK.Checked = _manager.FrameStructure.Enable_Notify;

            // Cleared first, so a tag that no longer names an existing variable shows no choice
            // instead of the previous selection.
            ReadVarCB.ChoiceVarId = Guid.Empty;
            if (_manager.VarIsExist( _manager.FrameStructure.ReadTag))
            {
                ReadVarCB.ChoiceVarId = _manager.FrameStructure.ReadTag;
            }

            checkEdit1.Checked = _manager.FrameStructure.ClearFlag;

            WriteVarCB.ChoiceVarId = Guid.Empty;
            if (_manager.VarIsExist( _manager.FrameStructure.WriteTag))
            {
                WriteVarCB.ChoiceVarId = _manager.FrameStructure.WriteTag;
            }

            base.Refresh();
        }

        private void MonitorIsUseCK_CheckedChanged(object sender, EventArgs e)
        {
            // The read variable and clear option stay usable only while monitoring is on.
            panel1.Enabled = MonitorIsUseCK.Checked;
            _manager.FrameStructure.Enable_Monitor = MonitorIsUseCK.Checked;
        }

        private void ReadVarCB_ChoiceChanged(object sender, EventArgs e)
        {
            _manager.FrameStructure.ReadTag = ReadVarCB.ChoiceVarId;
        }


        private void NotifyIsUseCK_CheckedChanged(object sender, EventArgs e)
        {
            // The write variable stays editable only while notification is on.
            panel2.Enabled = NotifyIsUseCK.Checked;
            _manager.FrameStructure.Enable_Notify = NotifyIsUseCK.Checked;
        }

        private void WriteVarCB_ChoiceChanged(object sender, EventArgs e)
        {
            _manager.FrameStructure.WriteTag = WriteVarCB.ChoiceVarId;
        }

        public void RedrawAllContent()
        {
            IPropertyService propertyService = (IPropertyService) ServiceManager.GetService("PropertyService");
            string langStr = ResourceSpace + ServiceManager.WorkbenchService.UiLanguage;
            // A new ResourceManager is built on each call from this control's assembly.
            ResourceManager lang = new ResourceManager(langStr, GetType().Assembly);

            MonitorGB.Text = lang.GetString("Monitor");
            NotifyGB.Text = lang.GetString("Notify");

            MonitorIsUseCK.Text = lang.GetString("IsUse");
            ReadLB.Text = lang.GetString("Read");

            NotifyIsUseCK.Text = lang.GetString("EnableNotify");
            WriteLB.Text = lang.GetString("Write");

            checkEdit1.Text = lang.GetString("Clear");
        }

        private void checkEdit1_CheckedChanged(object sender, EventArgs e)
        {
            _manager.FrameStructure.ClearFlag = checkEdit1.Checked;
        }
    }

}
