/*
 * Provides a property panel for the upper and lower critical-value lines of a trend graph
 * component. DataSource stores the component and design surface, and UpdateData copies the
 * component's YMaxLimit and YMinLimit settings into the editors. Each editor's change handler
 * writes its value back to the component, redraws the design surface and marks the project
 * unsaved. SetStyleConstantRange keeps the constant spin editors inside the Y-axis constant
 * limits, and between each other when both lines are in use as constants. RedrawAllContent reloads
 * the captions from a resource set chosen by the UI language.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.UI;

namespace Vallera.DalmeRio.Component{
	public partial class View_TrendYCritial : XtraUserControl,IAttributePanel,IRedrawAllContent
	{
		/// <summary>
		/// Created and placed by InitializeComponent. Max* controls edit the upper line and Min*
		/// the lower one; in each group the StyleNUD and StyleVarCB sit at the same spot, and
		/// StyleCB decides which one is visible.
		/// </summary>
		private GroupControl MaxLimitGB;
		private CheckEdit MaxCK;
		private LabelControl label3;
		private LabelControl label5;
		private LabelControl label6;
		private ComboBoxEdit MaxStyleCB;
		private VarComboBox MaxStyleVarCB;
		private SpinEdit MaxStyleNUD;
		private SpinEdit MaxLineWidthNUD;
		private ColorButtonEx MaxLineColor;
		private GroupControl MinLimitGB;
		private ColorButtonEx MinLineColor;
		private SpinEdit MinLineWidthNUD;
		private SpinEdit MinStyleNUD;
		private VarComboBox MinStyleVarCB;
		private ComboBoxEdit MinStyleCB;
		private LabelControl label9;
		private LabelControl label8;
		private LabelControl label7;
		private CheckEdit MinCK;
		private PanelControl MaxPanel;
		private PanelControl panel3;
		private PanelControl MinPanel;
		private PanelControl panel1;
	
		/// <summary>
		/// Prefix of the resource base name; RedrawAllContent appends the UI language to it.
		/// </summary>
		private const string ResourceSpace = "Vallera.DalmeRio.Component.SF_TrendGraph.Resource.";
		
		public View_TrendYCritial()
		{
			InitializeComponent();
		}

		#region"Implement IDesigner - DataSource Property"	
		/// <summary>
		/// The component being edited; every change handler returns early while this is null.
		/// </summary>
		private BaseComponent _Component = null;
		public BaseComponent Component
		{
			get { return this._Component; }
		}
		
		/// <summary>
		/// The surface whose RedrawContent each handler calls after it changes the component.
		/// </summary>
		private Vallera.DalmeRio.Design.IDesignSurface _ds = null;
		public Vallera.DalmeRio.Design.IDesignSurface ds
		{
			get { return this._ds; }
		}
		
		/// <summary>
		/// Clears _Component while the editors are filled, so the change events those assignments
		/// raise return early instead of writing back, redrawing or marking the project unsaved.
		/// The field is restored afterwards.
		/// </summary>
		public void UpdateData()
		{
			BaseComponent source = this._Component;
			this._Component = null;
			this.UpdateData(source);
			this._Component = source;
		}		
	
		/// <summary>
		/// Only stores the references; UpdateData must be called to show the new component's
		/// values.
		/// </summary>
		public void DataSource(Vallera.DalmeRio.Project.IProject project,BaseComponent source,Vallera.DalmeRio.Design.IDesignSurface ds)
		{
            this._ds = ds;
			if (this._Component != source)
			{
                this._Component =  source;
			}
		}
		
		#endregion
        #region "UpdateData"
		
        private void UpdateData(Vallera.DalmeRio.Component.BaseComponent source)
        {
        	// Null when nothing has been bound yet.
        	if(source == null)
        	{
        		return;
        	}
        	SF_TrendGraph trend = source as SF_TrendGraph;
        	// The ranges are set before the spin values are assigned, so those assignments are
        	// made against bounds that match this component's settings.
        	this.SetStyleConstantRange(trend);
        	MaxCK.Checked = trend.PropSamplingGeneral.YMaxLimit.IsUse;
        	// Index 0 is the constant editor and 1 the variable picker, matching LimitSet.Type.
        	// The index-changed handler toggles visibility before its null check, so the right
        	// editor shows even while _Component is cleared.
        	MaxStyleCB.SelectedIndex = trend.PropSamplingGeneral.YMaxLimit.LimitSet.Type;
        	MaxStyleVarCB.Project = ProjectService.Projects.CurrentProject;
        	MaxStyleVarCB.ChoiceVarId = trend.PropSamplingGeneral.YMaxLimit.LimitSet.Tag.ID;
        	MaxLineWidthNUD.Value = trend.PropSamplingGeneral.YMaxLimit.Thickness;
        	MaxLineColor.SelectColor = trend.PropSamplingGeneral.YMaxLimit.LineColor;
        	// When the axis maximum is a constant, a larger stored upper constant is lowered onto
        	// the component itself, e.g. axis max 100 and stored 120 become 100.
        	if(trend.PropSamplingYAxis.MaxLimit.Type == 0 &&
        	   trend.PropSamplingGeneral.YMaxLimit.LimitSet.Constant > trend.PropSamplingYAxis.MaxLimit.Constant)
        	{
        		trend.PropSamplingGeneral.YMaxLimit.LimitSet.Constant = trend.PropSamplingYAxis.MaxLimit.Constant;
        	}
        	MaxStyleNUD.Value = trend.PropSamplingGeneral.YMaxLimit.LimitSet.Constant;
        	
        	MinCK.Checked = trend.PropSamplingGeneral.YMinLimit.IsUse;
        	MinStyleCB.SelectedIndex = trend.PropSamplingGeneral.YMinLimit.LimitSet.Type;
        	MinStyleVarCB.Project = ProjectService.Projects.CurrentProject;
        	MinStyleVarCB.ChoiceVarId = trend.PropSamplingGeneral.YMinLimit.LimitSet.Tag.ID;
        	MinLineWidthNUD.Value = trend.PropSamplingGeneral.YMinLimit.Thickness;
        	MinLineColor.SelectColor = trend.PropSamplingGeneral.YMinLimit.LineColor; 
        	// Mirror of the upper case: with axis min 0, a stored lower constant of -5 is raised
        	// to 0.
        	if(trend.PropSamplingYAxis.MinLimit.Type == 0 &&
        	   trend.PropSamplingGeneral.YMinLimit.LimitSet.Constant < trend.PropSamplingYAxis.MinLimit.Constant)
        	{
        		trend.PropSamplingGeneral.YMinLimit.LimitSet.Constant = trend.PropSamplingYAxis.MinLimit.Constant;
        	}
        	MinStyleNUD.Value = trend.PropSamplingGeneral.YMinLimit.LimitSet.Constant;   	
        }
        
		/// <summary>
		/// Sets the minimum and maximum of both constant spin editors from the Y-axis limits and
		/// the two critical constants. An axis end that is not a constant (Type not 0) leaves the
		/// full int range, -2147483648 to 2147483647, on that side.
		/// </summary>
		private void SetStyleConstantRange(SF_TrendGraph trend)
		{
			if(!trend.PropSamplingGeneral.YMaxLimit.IsUse ||
			   !trend.PropSamplingGeneral.YMinLimit.IsUse ||
	           trend.PropSamplingGeneral.YMaxLimit.LimitSet.Type == 1 ||
	           trend.PropSamplingGeneral.YMinLimit.LimitSet.Type == 1)
			{
				// If either line is unused or either is a variable, the lines do not bound each
				// other. Only MaxStyleNUD gets axis-based bounds here, and MinStyleNUD keeps
				// whatever bounds it had before.
				if(	trend.PropSamplingYAxis.MinLimit.Type == 0 &&
				   	trend.PropSamplingYAxis.MaxLimit.Type == 0)
				{
					MaxStyleNUD.Properties.MaxValue = (decimal)trend.PropSamplingYAxis.MaxLimit.Constant;
					MaxStyleNUD.Properties.MinValue = (decimal)trend.PropSamplingYAxis.MinLimit.Constant;
				}
				else if(	trend.PropSamplingYAxis.MinLimit.Type != 0 &&
				   			trend.PropSamplingYAxis.MaxLimit.Type == 0)
				{
					MaxStyleNUD.Properties.MaxValue = (decimal)trend.PropSamplingYAxis.MaxLimit.Constant;
					MaxStyleNUD.Properties.MinValue = -2147483648;
				}
		    	else if(	trend.PropSamplingYAxis.MinLimit.Type == 0 &&
				   			trend.PropSamplingYAxis.MaxLimit.Type != 0	)
				{
					MaxStyleNUD.Properties.MaxValue = 2147483647;
					MaxStyleNUD.Properties.MinValue = (decimal)trend.PropSamplingYAxis.MinLimit.Constant;
		    	}
		        else
		        {
		        	MaxStyleNUD.Properties.MaxValue = 2147483647;
					MaxStyleNUD.Properties.MinValue = -2147483648;
		        }
				MaxStyleNUD.Properties.MaxValue = MaxStyleNUD.Properties.MaxValue;
				MaxStyleNUD.Properties.MinValue = MaxStyleNUD.Properties.MinValue;
				return ;
			}
			// With both lines in use as constants and both axis ends constant, each line bounds
			// the other. Example: axis 0..100, upper 80, lower 20 gives MaxStyleNUD 20..100 and
			// MinStyleNUD 0..80.
			if(	trend.PropSamplingYAxis.MinLimit.Type == 0 &&
			   	trend.PropSamplingYAxis.MaxLimit.Type == 0)
			{
				MaxStyleNUD.Properties.MaxValue = (decimal)trend.PropSamplingYAxis.MaxLimit.Constant;
				MaxStyleNUD.Properties.MinValue = (decimal)trend.PropSamplingGeneral.YMinLimit.LimitSet.Constant;
				MinStyleNUD.Properties.MaxValue = (decimal)trend.PropSamplingGeneral.YMaxLimit.LimitSet.Constant;
				MinStyleNUD.Properties.MinValue = (decimal)trend.PropSamplingYAxis.MinLimit.Constant;
			}
			else if(	trend.PropSamplingYAxis.MinLimit.Type != 0 &&
			   			trend.PropSamplingYAxis.MaxLimit.Type == 0)
			{
				// Axis maximum is constant but axis minimum is not. The upper spin's floor stays
				// at int minimum, and the lower spin is capped by the upper constant.
				MaxStyleNUD.Properties.MaxValue = (decimal)trend.PropSamplingYAxis.MaxLimit.Constant;
				MaxStyleNUD.Properties.MinValue = -2147483648;
				MinStyleNUD.Properties.MaxValue = (decimal)trend.PropSamplingGeneral.YMaxLimit.LimitSet.Constant;
				MinStyleNUD.Properties.MinValue = -2147483648;
				return;
			}
	    	else if(	trend.PropSamplingYAxis.MinLimit.Type == 0 &&
			   			trend.PropSamplingYAxis.MaxLimit.Type != 0	)
			{
				// Axis minimum is constant but axis maximum is not. The upper spin's floor is the
				// lower constant, and the lower spin's floor is the axis minimum.
				MaxStyleNUD.Properties.MaxValue = 2147483647;
				MaxStyleNUD.Properties.MinValue = (decimal)trend.PropSamplingGeneral.YMinLimit.LimitSet.Constant;
				MinStyleNUD.Properties.MaxValue = 2147483647;
				MinStyleNUD.Properties.MinValue = (decimal)trend.PropSamplingYAxis.MinLimit.Constant;
	    	}
	        else
	        {
	        	MaxStyleNUD.Properties.MaxValue = 2147483647;
				MaxStyleNUD.Properties.MinValue = -2147483648;
				MinStyleNUD.Properties.MaxValue = 2147483647;
				MinStyleNUD.Properties.MinValue = -2147483648;
	        }
		}
		
		/// <summary>
		/// Looks up the manager by the name "DataSamplingManager" in the current project and casts
		/// it before asking for its sampling list.
		/// </summary>
		private Vallera.DalmeRio.Project.F7000.SamplingStructure[] GetSamplingStructure()
		{
			DataSamplingManager dataMgr = (Vallera.DalmeRio.Project.F7000.DataSamplingManager)ProjectService.Projects.CurrentProject.GetManager("DataSamplingManager");
			return dataMgr.GetSampling();
		}
		
		/// <summary>
		/// Gives labels captions in the order Controls holds them, using keys SelectName plus a
		/// count of labels only, e.g. LimitLabel0, LimitLabel1, LimitLabel2. Reordering the labels
		/// in Controls changes which string each label gets.
		/// </summary>
		private void SetPanelLabelName(System.Resources.ResourceManager manager,PanelControl panel, string SelectName)
		{
			int i = 0;
			string resname;
			foreach(Control con in panel.Controls)
			{
				if(con is LabelControl)
				{
					resname = SelectName + Convert.ToString(i);
					con.Text = manager.GetString(resname);
					i++;
				}
			}
		}
		
		/// <summary>
		/// Rewrites each item with the string keyed SelectName plus its index, then restores the
		/// previous SelectedIndex so the same style stays chosen.
		/// </summary>
		private void SetComboBoxValue(System.Resources.ResourceManager manager,ComboBoxEdit combobox,string SelectName)
		{
			int index = combobox.SelectedIndex;
			string resname;
			for(int i = 0 ; i < combobox.Properties.Items.Count;i++)
			{
				resname = SelectName + Convert.ToString(i);
				combobox.Properties.Items[i] = manager.GetString(resname);
			}
			combobox.SelectedIndex = index;
		}
		#endregion        
		
        #region "Call Back"
          
        /// <summary>
        /// Enables the panel even when nothing is bound. Then it stores IsUse and recomputes the
        /// ranges, because the lines bound each other only when both are in use.
        /// </summary>
        void MaxCK_CheckedChanged(object sender, System.EventArgs e)
		{
			this.MaxPanel.Enabled = MaxCK.Checked;
			
			if(this._Component == null)
			{
				return;
			}
			
			SF_TrendGraph trend = this._Component as SF_TrendGraph;
			trend.PropSamplingGeneral.YMaxLimit.IsUse = MaxCK.Checked;
			this.SetStyleConstantRange(trend);
			
			this._ds.RedrawContent(true);
			
			if (this._Component.DesignerHost.Project != null)
            {
            	this._Component.DesignerHost.Project.ProjectSaved = false;
            }
		}
		
		/// <summary>
		/// Only indices 0 and 1 change visibility; any other index, such as -1, leaves the editors
		/// as they are. Storing the new Type is followed by a range update, since a variable line
		/// lifts the mutual bounds.
		/// </summary>
		void MaxStyleCB_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			switch(MaxStyleCB.SelectedIndex)
			{
				case 0:
					MaxStyleNUD.Visible = true;
					MaxStyleVarCB.Visible = false;
					break;
				case 1:
					MaxStyleNUD.Visible = false;
					MaxStyleVarCB.Visible = true;
					break;
			}
			
			if(this._Component == null)
			{
				return;
			}
			
			SF_TrendGraph trend = this._Component as SF_TrendGraph;
			trend.PropSamplingGeneral.YMaxLimit.LimitSet.Type = MaxStyleCB.SelectedIndex;
			this.SetStyleConstantRange(trend);
			this._ds.RedrawContent(true);
			
			if (this._Component.DesignerHost.Project != null)
            {
            	this._Component.DesignerHost.Project.ProjectSaved = false;
            }
		}
		
		/// <summary>
		/// Stores the value as an int. If the lower line is a constant in use, the lower spin's
		/// maximum follows, e.g. setting the upper line to 60 caps MinStyleNUD at 60.
		/// </summary>
		void MaxStyleNUD_ValueChanged(object sender, System.EventArgs e)
		{
			if(this._Component == null)
			{
				return;
			}
			
			SF_TrendGraph trend = this._Component as SF_TrendGraph;
			trend.PropSamplingGeneral.YMaxLimit.LimitSet.Constant = Convert.ToInt32(MaxStyleNUD.Value);
			if(trend.PropSamplingGeneral.YMinLimit.IsUse)
			{
				if(trend.PropSamplingGeneral.YMinLimit.LimitSet.Type == 0)
				{
					this.MinStyleNUD.Properties.MaxValue = (decimal)trend.PropSamplingGeneral.YMaxLimit.LimitSet.Constant;
				}
			}
			
			this._ds.RedrawContent(true);
			
			if (this._Component.DesignerHost.Project != null)
            {
            	this._Component.DesignerHost.Project.ProjectSaved = false;
            }
		}
		
		/// <summary>
		/// Copies both the ID and the name of the chosen variable into the limit's tag.
		/// </summary>
		void MaxVarCB_ChoiceChanged(object sender, System.EventArgs e)
		{
			if(this._Component == null)
			{
				return;
			}
			
			SF_TrendGraph trend = this._Component as SF_TrendGraph;
			trend.PropSamplingGeneral.YMaxLimit.LimitSet.Tag.ID = MaxStyleVarCB.ChoiceVarId;
			trend.PropSamplingGeneral.YMaxLimit.LimitSet.Tag.Name = MaxStyleVarCB.ChoiceVarName;
			
			this._ds.RedrawContent(true);
			
			if (this._Component.DesignerHost.Project != null)
            {
            	this._Component.DesignerHost.Project.ProjectSaved = false;
            }
		}
		
		/// <summary>
		/// The designer limits this spin to 1..5, so the stored thickness stays in that range.
		/// </summary>
		void MaxLineWithNUD_ValueChanged(object sender, System.EventArgs e)
		{
			if(this._Component == null)
			{
				return;
			}
			
			SF_TrendGraph trend = this._Component as SF_TrendGraph;
			trend.PropSamplingGeneral.YMaxLimit.Thickness = Convert.ToInt32(MaxLineWidthNUD.Value);
			
			this._ds.RedrawContent(true);
			
			if (this._Component.DesignerHost.Project != null)
            {
            	this._Component.DesignerHost.Project.ProjectSaved = false;
            }
		}
		
		/// <summary>
		/// The picked color is passed through ImageProcess.ColorConvert for the component's
		/// ColorType. The converted color is then written back to the button, so the button shows
		/// the stored color.
		/// </summary>
		void MaxLineColor_OnColorChange(object sender, System.EventArgs e)
		{
			if(this._Component == null)
			{
				return;
			}
			
			SF_TrendGraph trend = this._Component as SF_TrendGraph;
			trend.PropSamplingGeneral.YMaxLimit.LineColor = ImageProcess.ColorConvert(MaxLineColor.SelectColor,trend.ColorType);
			MaxLineColor.SelectColor = trend.PropSamplingGeneral.YMaxLimit.LineColor;
			
			this._ds.RedrawContent(true);
			
			if (this._Component.DesignerHost.Project != null)
            {
            	this._Component.DesignerHost.Project.ProjectSaved = false;
            }	
		}
		
		
		/// <summary>
		/// Lower-line counterpart of MaxCK_CheckedChanged.
		/// </summary>
		void MinCK_CheckedChanged(object sender, System.EventArgs e)
		{
			this.MinPanel.Enabled = MinCK.Checked;
			
			if(this._Component == null)
			{
				return;
			}
			
			SF_TrendGraph trend = this._Component as SF_TrendGraph;
			trend.PropSamplingGeneral.YMinLimit.IsUse = MinCK.Checked;
			this.SetStyleConstantRange(trend);
			
			this._ds.RedrawContent(true);
			
			if (this._Component.DesignerHost.Project != null)
            {
            	this._Component.DesignerHost.Project.ProjectSaved = false;
            }
		}
		
		/// <summary>
		/// Lower-line counterpart of MaxStyleCB_SelectedIndexChanged.
		/// </summary>
		void MinStyleCB_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			switch(MinStyleCB.SelectedIndex)
			{
				case 0:
					MinStyleNUD.Visible = true;
					MinStyleVarCB.Visible = false;
					break;
				case 1:
					MinStyleNUD.Visible = false;
					MinStyleVarCB.Visible = true;
					break;
			}
			
			if(this._Component == null)
			{
				return;
			}
			
			SF_TrendGraph trend = this._Component as SF_TrendGraph;
			trend.PropSamplingGeneral.YMinLimit.LimitSet.Type = MinStyleCB.SelectedIndex;
			this.SetStyleConstantRange(trend);
			
			this._ds.RedrawContent(true);
			
			if (this._Component.DesignerHost.Project != null)
            {
            	this._Component.DesignerHost.Project.ProjectSaved = false;
            }
		}
		
		/// <summary>
		/// If the upper line is a constant in use, the upper spin's floor follows this value, e.g.
		/// setting the lower line to 20 makes MaxStyleNUD's minimum 20.
		/// </summary>
		void MinStyleNUD_ValueChanged(object sender, System.EventArgs e)
		{
			if(this._Component == null)
			{
				return;
			}
			
			SF_TrendGraph trend = this._Component as SF_TrendGraph;
			trend.PropSamplingGeneral.YMinLimit.LimitSet.Constant = Convert.ToInt32(MinStyleNUD.Value);
			if(trend.PropSamplingGeneral.YMaxLimit.IsUse)
			{
				if(trend.PropSamplingGeneral.YMaxLimit.LimitSet.Type == 0)
				{
					this.MaxStyleNUD.Properties.MinValue = (decimal)trend.PropSamplingGeneral.YMinLimit.LimitSet.Constant;
				}
			}
			
			this._ds.RedrawContent(true);
			
			if (this._Component.DesignerHost.Project != null)
            {
            	this._Component.DesignerHost.Project.ProjectSaved = false;
            }
		}
		
		/// <summary>
		/// Stores the ID and name of the chosen variable for the lower line.
		/// </summary>
		void MinStyleVarCB_ChoiceChanged(object sender, System.EventArgs e)
		{
			if(this._Component == null)
			{
				return;
			}
			
			SF_TrendGraph trend = this._Component as SF_TrendGraph;
			trend.PropSamplingGeneral.YMinLimit.LimitSet.Tag.ID = MinStyleVarCB.ChoiceVarId;
			trend.PropSamplingGeneral.YMinLimit.LimitSet.Tag.Name = MinStyleVarCB.ChoiceVarName;
			
			this._ds.RedrawContent(true);
			
			if (this._Component.DesignerHost.Project != null)
            {
            	this._Component.DesignerHost.Project.ProjectSaved = false;
            }
		}
		
		/// <summary>
		/// Stores the lower line's thickness, which the designer keeps within 1..5.
		/// </summary>
		void MinLineWidthNUD_ValueChanged(object sender, System.EventArgs e)
		{
			if(this._Component == null)
			{
				return;
			}
			
			SF_TrendGraph trend = this._Component as SF_TrendGraph;
			trend.PropSamplingGeneral.YMinLimit.Thickness = Convert.ToInt32(MinLineWidthNUD.Value);
			
			this._ds.RedrawContent(true);
			
			if (this._Component.DesignerHost.Project != null)
            {
            	this._Component.DesignerHost.Project.ProjectSaved = false;
            }
		}
		
		/// <summary>
		/// Converts the lower line's color the same way as MaxLineColor_OnColorChange.
		/// </summary>
		void MinLineColor_OnColorChange(object sender, System.EventArgs e)
		{
			if(this._Component == null)
			{
				return;
			}
			
			SF_TrendGraph trend = this._Component as SF_TrendGraph;
			trend.PropSamplingGeneral.YMinLimit.LineColor = ImageProcess.ColorConvert(MinLineColor.SelectColor,trend.ColorType);
			MinLineColor.SelectColor = trend.PropSamplingGeneral.YMinLimit.LineColor;
			
			this._ds.RedrawContent(true);
			
			if (this._Component.DesignerHost.Project != null)
            {
            	this._Component.DesignerHost.Project.ProjectSaved = false;
            }	
		}
		#endregion
		/// <summary>
		/// Loads strings from the resource set named by ResourceSpace plus the UI language. Both
		/// groups use the same label and combo keys, so they get identical captions apart from the
		/// group titles.
		/// </summary>
		public void RedrawAllContent()
		{
			IPropertyService properytyService = (IPropertyService)ServiceManager.GetService("PropertyService");
			string sys = ResourceSpace + ServiceManager.WorkbenchService.UiLanguage;
			
			System.Resources.ResourceManager resMan = new System.Resources.ResourceManager(sys, this.GetType().Assembly);
			
			//set up str label
			this.MaxLimitGB.Text = resMan.GetString("MaxLimit");
			this.MaxCK.Text = resMan.GetString("IsUse");
			this.SetPanelLabelName(resMan,MaxPanel,"LimitLabel");
			this.SetComboBoxValue(resMan,MaxStyleCB,"ComboBoxValue");

			this.MinLimitGB.Text = resMan.GetString("MinLimit");
			this.MinCK.Text = resMan.GetString("IsUse");
			this.SetPanelLabelName(resMan,MinPanel,"LimitLabel");
			this.SetComboBoxValue(resMan,MinStyleCB,"ComboBoxValue");
		}
	}
}
