/*
 * A designer panel that edits an SF_TextBox's text-box properties. DataSource stores the component
 * and the design surface. UpdateData then copies the properties into the controls, and the change
 * handlers write control values back and mark the project unsaved. CharFormat packs two choices as
 * bits: bit 1 is the character length and bit 0 is the byte order. RedrawAllContent reloads
 * captions from a resource set for the current UI language. DrawInputText draws a row of byte
 * cells that shows where the high and low texts sit.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Resources;

using Vallera.DalmeRio;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Design;
using Vallera.DalmeRio.UI ;

namespace Vallera.DalmeRio.Component 
{
	/// <summary>
	/// View_TextBoxGeneral 的摘要描述。
	/// </summary>
	public partial class View_TextBoxGeneral : DevExpress.XtraEditors.XtraUserControl , IAttributePanel, IRedrawAllContent
	{
		/// <summary>
		/// Resource base-name prefix; the UI language is appended to it in RedrawAllContent.
		/// </summary>
		private const String ResourceSpace = "Vallera.DalmeRio.Component.SF_TextBox.Resource.";
		#region 建構式
		public View_TextBoxGeneral()
		{
			InitializeComponent();
		}
		#endregion

		#region IAttributePanel 成員
		private BaseComponent _Component;
		private IDesignSurface _ds;
		private String[] WordFormatText = new String[]{ "輸入字串:", "，記憶體配置方式:" };

		public BaseComponent Component
		{
			get {return _Component;}
		}
		public IDesignSurface ds
		{
			get { return _ds;}
		}
		/// <summary>
		/// _Component is cleared while the controls are filled, so the change handlers they raise
		/// return early instead of writing back. It is restored afterwards; calling this before
		/// DataSource does nothing, because the component is null.
		/// </summary>
		public void UpdateData()
		{
			BaseComponent _temp = _Component;
			_Component = null;
			UpdateData(_temp);
			_Component = _temp;
		}

		//取得設計中作業物件
		public void DataSource(IProject project , BaseComponent source , IDesignSurface ds)
		{
			_ds = ds;
			// This only stores the component. The controls keep their old values until UpdateData
			// is called.
			if( this._Component != source)
				_Component = source;
		}
		#endregion

		private void UpdateData(BaseComponent source)
		{
			if(source == null) return ;
			SF_TextBox _Source = source as SF_TextBox;
			this.varComboBox1.Project = ProjectService.Projects.CurrentProject;
			this.varComboBox1.ChoiceVarId = _Source.PropTextBox.Tag.ID;
			// Set the visibility first, so the trigger-variable box matches the mode being loaded.
			IsVisibleElement(_Source.PropTextBox.DetonateType);
			this.RenewCB.SelectedIndex = (int)_Source.PropTextBox.DetonateType;
			this.varComboBox2.Project = ProjectService.Projects.CurrentProject;
			this.varComboBox2.ChoiceVarId = _Source.PropTextBox.DetonateTag.ID;
			this.IsUseStarCK.Checked = _Source.PropTextBox.IsUseStarShow;
			// The checkbox means input is allowed, so it holds the inverse of IsReadOnly.
			this.IsInputCK.Checked = !_Source.PropTextBox.IsReadOnly;
			
			// Example: a CharFormat of 3 gives (3>>1)&1 = 1, which selects "2 Byte", and 3&1 = 1
			// selects the low-byte-first order.
			this.comboBoxEdit1.SelectedIndex = ((int)_Source.PropTextBox.CharFormat >>1 )&1;
			this.comboBoxEdit2.SelectedIndex = ((int)_Source.PropTextBox.CharFormat) & 1;

		}

		/// <summary>
		/// The trigger-variable selector is hidden only for DataChange; every bit-trigger mode
		/// needs a variable.
		/// </summary>
		private void IsVisibleElement(DetonateType type)
		{
			if( type == DetonateType.DataChange)
				this.varComboBox2.Visible = false;
			else
				this.varComboBox2.Visible = true;

		}

		/// <summary>
		/// Draws TextCount cells of GridWidth each: an outer box TextCount*GridWidth wide, plus
		/// TextCount-1 dividing lines. For example, a width of 10 and 4 cells gives a 40-wide box
		/// with lines at X+10, X+20 and X+30.
		/// </summary>
		private void DrawGrid(Graphics g , WordFormatDrawStructure source , float GridWidth , int TextCount)
		{
			Pen p = new Pen(source.TextForeColor);
			g.DrawRectangle(p , source.Rectangle.X , source.Rectangle.Y , GridWidth * TextCount , source.Rectangle.Height-1);
			float x;
			for(int i = 1 ; i <= TextCount - 1 ; i++)
			{
				x =  GridWidth * i;
				g.DrawLine(p ,source.Rectangle.X + x ,source.Rectangle.Y , source.Rectangle.X+x , source.Rectangle.Y + source.Rectangle.Height-1 );
			}
		}

		/// <summary>
		/// Each cell is as wide as the wider of the high and low texts. The method returns the
		/// total width drawn, or 0 for a layout type with no case.
		/// </summary>
		private float DrawInputText(Graphics g , WordFormatDrawStructure source)
		{
			Pen p = new Pen(source.TextForeColor);
			SizeF hiSize = g.MeasureString(source.HiBitText , source.TextFont);
			SizeF lowSize = g.MeasureString(source.LowBitText , source.TextFont);
			SizeF MaxSize = hiSize;
			if(hiSize.Width < lowSize.Width)
				MaxSize = lowSize;
			switch(source.MemenoryType)
			{
				case MemenoryType.HiLow:
				case MemenoryType.LowHi:
					this.DrawGrid(g , source , MaxSize.Width , 2);
					// Centres the text in its cell. With a cell 20 wide and a text 12 wide, it
					// starts 4 past the cell's left edge.
					PointF p1Point = new PointF(source.Rectangle.X + (MaxSize.Width-hiSize.Width)/2 , source.Rectangle.Y);
					
					RectangleF p1Rec = new RectangleF(p1Point , hiSize);
					if(source.MemenoryType == MemenoryType.HiLow)
						g.DrawString(source.HiBitText , source.TextFont , new SolidBrush(source.TextForeColor) , p1Rec);
					else
						g.DrawString(source.LowBitText , source.TextFont , new SolidBrush(source.TextForeColor) , p1Rec);
					// The second cell starts one cell width to the right, and the text is centred
					// in it the same way.
					p1Point = new PointF(source.Rectangle.X+MaxSize.Width+(MaxSize.Width-lowSize.Width)/2 , source.Rectangle.Y);
					
					p1Rec = new RectangleF(p1Point , lowSize);
					if(source.MemenoryType == MemenoryType.HiLow)
						g.DrawString(source.LowBitText , source.TextFont , new SolidBrush(source.TextForeColor) , p1Rec);
					else
						g.DrawString(source.HiBitText , source.TextFont , new SolidBrush(source.TextForeColor) , p1Rec);
					return MaxSize.Width * 2;

				// Four cells. Hi_Hi_ puts the high text in cell 0 and the low text in cell 2.
				// _Low_Low puts them in cells 1 and 3. The remaining cells show "0".
				case MemenoryType.Hi_Hi_:
				case MemenoryType._Low_Low:
					this.DrawGrid(g , source , MaxSize.Width , 4);
					String _temp = null;
					SizeF _tempSize = SizeF.Empty;
					for(int i = 0 ; i < 4 ; i++)
					{
						if(source.MemenoryType == MemenoryType.Hi_Hi_)
						{
							if(i==0)
								_temp = source.HiBitText;
							else if(i==2)
								_temp = source.LowBitText;
							else
								_temp = "0";
							_tempSize = g.MeasureString(_temp , source.TextFont);
						}
						else
						{
							if(i==1)
								_temp = source.HiBitText;
							else if(i==3)
								_temp = source.LowBitText;
							else
								_temp = "0";
							_tempSize = g.MeasureString(_temp , source.TextFont);
						}
						p1Point = new PointF(source.Rectangle.X + MaxSize.Width*i + (MaxSize.Width-_tempSize.Width)/2 , source.Rectangle.Y);
					
						p1Rec = new RectangleF(p1Point , _tempSize);
						g.DrawString(_temp , source.TextFont , new SolidBrush(source.TextForeColor) , p1Rec);
					}
		
					return MaxSize.Width * 4;
			}
			return 0.0F;
		}

		#region UI Event
		private void varComboBox1_ChoiceChanged(object sender, System.EventArgs e)
		{
			// A null component means no component is set or UpdateData is filling the controls, so
			// nothing is written back.
			if(_Component == null) return ;
			SF_TextBox _Source = _Component as SF_TextBox;
			_Source.PropTextBox.Tag.ID  = this.varComboBox1.ChoiceVarId;
			_Source.PropTextBox.Tag.Name = this.varComboBox1.ChoiceVarName;
			if(_Component.DesignerHost.Project!=null)
				_Component.DesignerHost.Project.ProjectSaved = false;
		}

		private void RenewCB_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(_Component == null) return ;
			SF_TextBox _Source = _Component as SF_TextBox;
			_Source.PropTextBox.DetonateType = (DetonateType)this.RenewCB.SelectedIndex;
			// The trigger-variable box is shown or hidden at once, to match the newly chosen mode.
			IsVisibleElement(_Source.PropTextBox.DetonateType);
			if(_Component.DesignerHost.Project!=null)
				_Component.DesignerHost.Project.ProjectSaved = false;
		}

		private void varComboBox2_ChoiceChanged(object sender, System.EventArgs e)
		{
			if(_Component == null) return ;
			SF_TextBox _Source = _Component as SF_TextBox;
			_Source.PropTextBox.DetonateTag.ID  = this.varComboBox2.ChoiceVarId;
			_Source.PropTextBox.DetonateTag.Name = this.varComboBox2.ChoiceVarName;
			if(_Component.DesignerHost.Project!=null)
				_Component.DesignerHost.Project.ProjectSaved = false;
		}

		private void IsUseStarCK_CheckedChanged(object sender, System.EventArgs e)
		{
			if(_Component == null) return ;
			SF_TextBox _Source = _Component as SF_TextBox;
			_Source.PropTextBox.IsUseStarShow = IsUseStarCK.Checked;
			// Only the star option redraws the design surface, since it changes how the text box
			// looks on the canvas.
			_ds.RedrawContent(true);
			if(_Component.DesignerHost.Project!=null)
				_Component.DesignerHost.Project.ProjectSaved = false;
		}

		private void IsInputCK_CheckedChanged(object sender, System.EventArgs e)
		{
			if(_Component == null) return ;
			SF_TextBox _Source = _Component as SF_TextBox;
			_Source.PropTextBox.IsReadOnly = !IsInputCK.Checked;
			if(_Component.DesignerHost.Project!=null)
				_Component.DesignerHost.Project.ProjectSaved = false;
		}
		#endregion

		#region IRedrawAllContent 成員

		public void RedrawAllContent()
		{
			IPropertyService _propertyService = (IPropertyService)ServiceManager.GetService("PropertyService");
			// The resource base name is the prefix plus the current UI language.
			String fullResourcePath = ResourceSpace+ServiceManager.WorkbenchService.UiLanguage;
			ResourceManager resource = new ResourceManager(fullResourcePath,this.GetType().Assembly);
			
			this.groupBox1.Text = resource.GetString("General");
			this.label1.Text = resource.GetString("Varivale");
			this.groupControl1.Text = resource.GetString("DataFormat");
			this.label3.Text = resource.GetString("DetonateType");
			this.IsUseStarCK.Text = resource.GetString("StarCheck");
			this.IsInputCK.Text = resource.GetString("InputCheck");
			// The selection is saved before the item texts are replaced and restored afterwards,
			// so the chosen mode stays selected.
			int index = this.RenewCB.SelectedIndex;
			//若有多語系文字則在此實作，沒有則不實作
			for(int i = 0 ; i < this.RenewCB.Properties.Items.Count ; i++)
			{
				// Item i takes its caption from the key "DetonateType" followed by i, for example
				// DetonateType0.
				String _tempKeyStr = "DetonateType"+i.ToString();
				this.RenewCB.Properties.Items[i] = resource.GetString(_tempKeyStr);
			}

			this.RenewCB.SelectedIndex = index;
			index = this.comboBoxEdit2.SelectedIndex;
			this.comboBoxEdit2.Properties.Items[0] = resource.GetString("AB");
			this.comboBoxEdit2.Properties.Items[1] = resource.GetString("BA");
			this.comboBoxEdit2.SelectedIndex = index;
			this.labelControl1.Text = resource.GetString("CharLen");
			this.labelControl2.Text = resource.GetString("ByteOrder");
		}

		#endregion

		private void comboBoxEdit1_SelectedValueChanged(object sender, System.EventArgs e)
		{
			// An index of -1 (no selection) is ignored, so the stored format is left unchanged.
			if(_Component == null || comboBoxEdit1.SelectedIndex == -1) return;
			SF_TextBox _Source = _Component as SF_TextBox;
			// Clears the A_B_ bits, then ORs in the selected index shifted to bit 1, which is the
			// bit UpdateData reads back.
			_Source.PropTextBox.CharFormat = _Source.PropTextBox.CharFormat &  ~CharFormat.A_B_;
			_Source.PropTextBox.CharFormat |= (CharFormat)(comboBoxEdit1.SelectedIndex << 1);

		}

		private void comboBoxEdit2_SelectedValueChanged(object sender, System.EventArgs e)
		{
			if(_Component == null || comboBoxEdit2.SelectedIndex == -1) return;
			SF_TextBox _Source = _Component as SF_TextBox;
			// Clears the AB bits, then ORs in the selected index as bit 0. Index 1 therefore sets
			// the bit that UpdateData reads as low-byte-first.
			_Source.PropTextBox.CharFormat = _Source.PropTextBox.CharFormat & ~CharFormat.AB;
			_Source.PropTextBox.CharFormat |= (CharFormat)(comboBoxEdit2.SelectedIndex);
		}
	}

	/// <summary>
	/// Inputs for DrawInputText. The Rectangle gives the X and Y where the cells start and the
	/// height of the grid, and MemenoryType selects the cell layout.
	/// </summary>
	public class  WordFormatDrawStructure
	{
		public Font TextFont = null;
		public Color TextForeColor = Color.Black;
		public String HiBitText = null;
		public String LowBitText = null;
		public RectangleF Rectangle = RectangleF.Empty;
		public MemenoryType MemenoryType;
	}

}
