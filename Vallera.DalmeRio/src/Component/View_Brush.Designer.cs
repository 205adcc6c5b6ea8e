namespace Vallera.DalmeRio.Component
{
    partial class View_Brush
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary> 
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary> 
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param> 
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary> 
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(View_Brush));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.colorButton2 = new Vallera.DalmeRio.UI.ColorButtonEx();
            this.colorButton3 = new Vallera.DalmeRio.UI.ColorButtonEx();
            this.combo_CircleFillStyle = new DevExpress.XtraEditors.ImageComboBoxEdit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.combo_CircleFillStyle.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.colorButton2);
            this.panelControl1.Controls.Add(this.colorButton3);
            this.panelControl1.Controls.Add(this.combo_CircleFillStyle);
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(320, 24);
            this.panelControl1.TabIndex = 11;
            this.panelControl1.Text = "panelControl1";
            // 
            // colorButton2
            // 
            this.colorButton2.Location = new System.Drawing.Point(0, 0);
            this.colorButton2.Name = "colorButton2";
            this.colorButton2.SelectColor = System.Drawing.SystemColors.Control;
            this.colorButton2.Size = new System.Drawing.Size(104, 24);
            this.colorButton2.TabIndex = 12;
            this.colorButton2.OnColorChanged += new System.EventHandler(this.colorButton1_OnColorChange);
            // 
            // colorButton3
            // 
            this.colorButton3.Location = new System.Drawing.Point(112, 0);
            this.colorButton3.Name = "colorButton3";
            this.colorButton3.SelectColor = System.Drawing.SystemColors.Control;
            this.colorButton3.Size = new System.Drawing.Size(104, 24);
            this.colorButton3.TabIndex = 14;
            this.colorButton3.OnColorChanged += new System.EventHandler(this.colorButtonBC_OnColorChange);
            // 
            // combo_CircleFillStyle
            // 
            this.combo_CircleFillStyle.Location = new System.Drawing.Point(224, 1);
            this.combo_CircleFillStyle.Name = "combo_CircleFillStyle";
            this.combo_CircleFillStyle.Properties.AutoHeight = false;
            this.combo_CircleFillStyle.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.combo_CircleFillStyle.Properties.Items.AddRange(new object[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("None", 0, 0),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Solid", 1, 1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Style1", 2, 2),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Style2", 3, 3),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Style3", 4, 4),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Style4", 5, 5),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Style5", 6, 6),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Style6", 7, 7),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Style7", 8, 8),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Style8", 9, 9),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Style9", 10, 10),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Style10", 11, 11),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Style11", 12, 12),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Style12", 13, 13),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Style13", 14, 14),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Style14", 15, 15),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Style15", 16, 16),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Style16", 17, 17),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Style17", 18, 18),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Style18", 19, 19),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Style19", 20, 20),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Style20", 21, 21),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Style21", 22, 22),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Style22", 23, 23),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Style23", 24, 24),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Style24", 25, 25),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Style25", 26, 26),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Style26", 27, 27),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Style27", 28, 28),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Style28", 29, 29),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Style29", 30, 30),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Style30", 31, 31),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Style31", 32, 32),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Style32", 33, 33),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Style33", 34, 34),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Style34", 35, 35),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Style35", 36, 36),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Style36", 37, 37),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Style37", 38, 38),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Style38", 39, 39),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Style39", 40, 40),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Style40", 41, 41),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Style41", 42, 42),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Style42", 43, 43),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Style43", 44, 44),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Style44", 45, 45),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Style45", 46, 46),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Style46", 47, 47),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Style47", 48, 48),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Style48", 49, 49),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Style49", 50, 50),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Style50", 51, 51),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Style51", 52, 52),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Style52", 53, 53)});
            this.combo_CircleFillStyle.Properties.SmallImages = this.imageList1;
            this.combo_CircleFillStyle.Size = new System.Drawing.Size(96, 23);
            this.combo_CircleFillStyle.TabIndex = 13;
            this.combo_CircleFillStyle.SelectedIndexChanged += new System.EventHandler(this.combo_CircleFillStyle_SelectedIndexChanged);
            // 
            // View_Brush
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.panelControl1);
            this.Name = "View_Brush";
            this.Size = new System.Drawing.Size(320, 24);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.combo_CircleFillStyle.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        
        #endregion
    }
}
