/*
 * Dialog for choosing a font's size, bold/italic style and strikeout/underline effects, with a
 * sample label that previews the result. A caller assigns FontChoice, which fills the controls
 * from that font. Each control handler then rebuilds a separate preview font, and OK validates the
 * typed values before the preview becomes the chosen font. Each text box is kept in step with its
 * list through paired TextChanged and SelectedIndexChanged handlers, guarded by a shared flag.
 * Captions and style names come from a per-language resource set loaded by RedrawAllContent.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Vallera.DalmeRio.Service;
using System.Resources;
using Vallera.DalmeRio.UI;

namespace Common
{
	/// <summary>
	/// Implements IRedrawAllContent so that its captions can be reloaded through RedrawAllContent.
	/// </summary>
	public class FontForm : System.Windows.Forms.Form , IRedrawAllContent
	{
		private const string ResourceSpace="Common.Resource.";
		private System.Windows.Forms.Button OKBT;
		private System.Windows.Forms.Button CancelBT;
		private System.Windows.Forms.ListBox FontStyleLB;
		private System.Windows.Forms.ListBox SizeLB;
		private System.Windows.Forms.TextBox FontStyleTB;
		private System.Windows.Forms.TextBox SizeTB;
		private System.Windows.Forms.CheckBox UnderlineCK;
		private System.Windows.Forms.CheckBox StrikeoutCK;
		private System.Windows.Forms.Label DisplayLB;
		private System.Windows.Forms.Label FontStyleLabel;
		private System.Windows.Forms.Label SizeLabel;
		private System.Windows.Forms.GroupBox ExecutionGB;
		private System.Windows.Forms.GroupBox ExemplificationGB;
		/// <summary>
		/// 設計工具所需之設計工具變數。
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Drawing.Font _font;
		/// <summary>
		/// Working copy shown in DisplayLB; the handlers rebuild it, and _font changes only when OK
		/// succeeds.
		/// </summary>
		private System.Drawing.Font _displayfont;
		private System.Resources.ResourceManager _rm;
		/// <summary>
		/// When false, a list selection made by typing does not overwrite, refocus or select-all
		/// the text box the user is typing in.
		/// </summary>
		private bool InputFlage=true;

		public FontForm()
		{
			//
			// Windows Form 設計工具支援的必要項
			//
			InitializeComponent();
			// Must follow InitializeComponent because it writes into the controls; it also sets
			// _rm, which later handlers read.
			RedrawAllContent();
		}

		/// <summary>
		/// 清除任何使用中的資源。
		/// </summary>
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

		#region Windows Form 設計工具產生的程式碼
		/// <summary>
		/// 此為設計工具支援所必須的方法 - 請勿使用程式碼編輯器
		/// 修改這個方法的內容。
		/// </summary>
		private void InitializeComponent()
		{ 
			this.FontStyleLabel = new System.Windows.Forms.Label();
			this.FontStyleTB = new System.Windows.Forms.TextBox();
			this.SizeLabel = new System.Windows.Forms.Label();
			this.SizeTB = new System.Windows.Forms.TextBox();
			this.FontStyleLB = new System.Windows.Forms.ListBox();
			this.SizeLB = new System.Windows.Forms.ListBox();
			this.ExecutionGB = new System.Windows.Forms.GroupBox();
			this.UnderlineCK = new System.Windows.Forms.CheckBox();
			this.StrikeoutCK = new System.Windows.Forms.CheckBox();
			this.ExemplificationGB = new System.Windows.Forms.GroupBox();
			this.DisplayLB = new System.Windows.Forms.Label();
			this.OKBT = new System.Windows.Forms.Button();
			this.CancelBT = new System.Windows.Forms.Button();
			this.ExecutionGB.SuspendLayout();
			this.ExemplificationGB.SuspendLayout();
			this.SuspendLayout();
			// 
			// FontStyleLabel
			// 
			this.FontStyleLabel.Font = new System.Drawing.Font("新細明體", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(136)));
			this.FontStyleLabel.Location = new System.Drawing.Point(120, 8);
			this.FontStyleLabel.Name = "FontStyleLabel";
			this.FontStyleLabel.Size = new System.Drawing.Size(72, 23);
			this.FontStyleLabel.TabIndex = 1;
			this.FontStyleLabel.Text = "字型樣式：";
			this.FontStyleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// FontStyleTB
			// 
			this.FontStyleTB.Font = new System.Drawing.Font("新細明體", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(136)));
			this.FontStyleTB.Location = new System.Drawing.Point(120, 32);
			this.FontStyleTB.Name = "FontStyleTB";
			this.FontStyleTB.Size = new System.Drawing.Size(136, 22);
			this.FontStyleTB.TabIndex = 5;
			this.FontStyleTB.Text = "textBox1";
			this.FontStyleTB.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FontStyleTB_KeyDown);
			this.FontStyleTB.TextChanged += new System.EventHandler(this.FontStyleTB_TextChanged);
			this.FontStyleTB.Leave += new System.EventHandler(this.FontStyleTB_Leave);
			// 
			// SizeLabel
			// 
			this.SizeLabel.Font = new System.Drawing.Font("新細明體", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(136)));
			this.SizeLabel.Location = new System.Drawing.Point(8, 8);
			this.SizeLabel.Name = "SizeLabel";
			this.SizeLabel.Size = new System.Drawing.Size(48, 23);
			this.SizeLabel.TabIndex = 4;
			this.SizeLabel.Text = "大小：";
			this.SizeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// SizeTB
			// 
			this.SizeTB.Font = new System.Drawing.Font("新細明體", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(136)));
			this.SizeTB.Location = new System.Drawing.Point(8, 32);
			this.SizeTB.MaxLength = 5;
			this.SizeTB.Name = "SizeTB";
			this.SizeTB.Size = new System.Drawing.Size(104, 22);
			this.SizeTB.TabIndex = 3;
			this.SizeTB.Text = "textBox2";
			this.SizeTB.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SizeTB_KeyDown);
			this.SizeTB.TextChanged += new System.EventHandler(this.SizeTB_TextChanged);
			this.SizeTB.Leave += new System.EventHandler(this.SizeTB_Leave);
			// 
			// FontStyleLB
			// 
			this.FontStyleLB.Font = new System.Drawing.Font("新細明體", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(136)));
			this.FontStyleLB.ItemHeight = 12;
			this.FontStyleLB.Items.AddRange(new object[] {
															 "標準",
															 "斜體",
															 "粗體",
															 "粗斜體"});
			this.FontStyleLB.Location = new System.Drawing.Point(120, 56);
			this.FontStyleLB.Name = "FontStyleLB";
			this.FontStyleLB.Size = new System.Drawing.Size(136, 100);
			this.FontStyleLB.TabIndex = 8;
			this.FontStyleLB.SelectedIndexChanged += new System.EventHandler(this.FontStyleLB_SelectedIndexChanged);
			// 
			// SizeLB
			// 
			this.SizeLB.Font = new System.Drawing.Font("新細明體", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(136)));
			this.SizeLB.ItemHeight = 12;
			this.SizeLB.Items.AddRange(new object[] {
														"8",
														"9",
														"10",
														"11",
														"12",
														"14",
														"16",
														"18",
														"20",
														"22",
														"24",
														"26",
														"28",
														"36",
														"48",
														"72"});
			this.SizeLB.Location = new System.Drawing.Point(8, 56);
			this.SizeLB.Name = "SizeLB";
			this.SizeLB.Size = new System.Drawing.Size(104, 100);
			this.SizeLB.TabIndex = 7;
			this.SizeLB.SelectedIndexChanged += new System.EventHandler(this.SizeLB_SelectedIndexChanged);
			// 
			// ExecutionGB
			// 
			this.ExecutionGB.Controls.Add(this.UnderlineCK);
			this.ExecutionGB.Controls.Add(this.StrikeoutCK);
			this.ExecutionGB.Font = new System.Drawing.Font("新細明體", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(136)));
			this.ExecutionGB.Location = new System.Drawing.Point(8, 168);
			this.ExecutionGB.Name = "ExecutionGB";
			this.ExecutionGB.Size = new System.Drawing.Size(104, 80);
			this.ExecutionGB.TabIndex = 9;
			this.ExecutionGB.TabStop = false;
			this.ExecutionGB.Text = "效果";
			// 
			// UnderlineCK
			// 
			this.UnderlineCK.Font = new System.Drawing.Font("新細明體", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(136)));
			this.UnderlineCK.Location = new System.Drawing.Point(16, 48);
			this.UnderlineCK.Name = "UnderlineCK";
			this.UnderlineCK.Size = new System.Drawing.Size(80, 24);
			this.UnderlineCK.TabIndex = 1;
			this.UnderlineCK.Text = "Underline";
			this.UnderlineCK.CheckedChanged += new System.EventHandler(this.UnderlineCK_CheckedChanged);
			// 
			// StrikeoutCK
			// 
			this.StrikeoutCK.Font = new System.Drawing.Font("新細明體", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(136)));
			this.StrikeoutCK.Location = new System.Drawing.Point(16, 24);
			this.StrikeoutCK.Name = "StrikeoutCK";
			this.StrikeoutCK.Size = new System.Drawing.Size(80, 24);
			this.StrikeoutCK.TabIndex = 0;
			this.StrikeoutCK.Text = "Strikeout";
			this.StrikeoutCK.CheckedChanged += new System.EventHandler(this.StrikeoutCK_CheckedChanged);
			// 
			// ExemplificationGB
			// 
			this.ExemplificationGB.Controls.Add(this.DisplayLB);
			this.ExemplificationGB.Font = new System.Drawing.Font("新細明體", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(136)));
			this.ExemplificationGB.Location = new System.Drawing.Point(120, 168);
			this.ExemplificationGB.Name = "ExemplificationGB";
			this.ExemplificationGB.Size = new System.Drawing.Size(216, 80);
			this.ExemplificationGB.TabIndex = 10;
			this.ExemplificationGB.TabStop = false;
			this.ExemplificationGB.Text = "範例";
			// 
			// DisplayLB
			// 
			this.DisplayLB.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.DisplayLB.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.DisplayLB.Font = new System.Drawing.Font("新細明體", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(136)));
			this.DisplayLB.Location = new System.Drawing.Point(16, 24);
			this.DisplayLB.Name = "DisplayLB";
			this.DisplayLB.Size = new System.Drawing.Size(184, 43);
			this.DisplayLB.TabIndex = 11;
			this.DisplayLB.Text = "中文字型範例";
			this.DisplayLB.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// OKBT
			// 
			this.OKBT.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.OKBT.Font = new System.Drawing.Font("新細明體", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(136)));
			this.OKBT.Location = new System.Drawing.Point(264, 32);
			this.OKBT.Name = "OKBT";
			this.OKBT.Size = new System.Drawing.Size(72, 24);
			this.OKBT.TabIndex = 11;
			this.OKBT.Text = "確定";
			this.OKBT.Click += new System.EventHandler(this.OKBT_Click);
			// 
			// CancelBT
			// 
			this.CancelBT.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.CancelBT.Font = new System.Drawing.Font("新細明體", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(136)));
			this.CancelBT.Location = new System.Drawing.Point(264, 64);
			this.CancelBT.Name = "CancelBT";
			this.CancelBT.Size = new System.Drawing.Size(72, 24);
			this.CancelBT.TabIndex = 12;
			this.CancelBT.Text = "取消";
			this.CancelBT.Click += new System.EventHandler(this.CancelBT_Click);
			// 
			// FontForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 15);
			this.ClientSize = new System.Drawing.Size(346, 255);
			this.Controls.Add(this.CancelBT);
			this.Controls.Add(this.OKBT);
			this.Controls.Add(this.ExecutionGB);
			this.Controls.Add(this.SizeLB);
			this.Controls.Add(this.FontStyleLB);
			this.Controls.Add(this.SizeTB);
			this.Controls.Add(this.FontStyleTB);
			this.Controls.Add(this.SizeLabel);
			this.Controls.Add(this.FontStyleLabel);
			this.Controls.Add(this.ExemplificationGB);
			this.Font = new System.Drawing.Font("新細明體", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(136)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.HelpButton = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FontForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "FontForm";
			this.ExecutionGB.ResumeLayout(false);
			this.ExemplificationGB.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region 設定 Font
		public Font FontChoice
		{
			get{return _font;}
			set
			{
				_font=value;
				// The preview is a new Font built from the value's properties, so value must not
				// be null. It is assigned before SetElementValue because the selection changes
				// made there fire handlers that read it.
				_displayfont=new Font(_font.FontFamily.Name,_font.Size,_font.Style,_font.Unit,_font.GdiCharSet,_font.GdiVerticalFont);
				SetElementValue();
			}
		}
		private void SetElementValue()
		{
			// Maps Bold/Italic onto the list's fixed order: 0 regular, 1 italic, 2 bold, 3 bold
			// italic.
			if(_font.Italic && _font.Bold)
				FontStyleLB.SelectedIndex=3;
			else if(!_font.Italic && !_font.Bold)
				FontStyleLB.SelectedIndex=0;
			else 
				if(_font.Italic)
				FontStyleLB.SelectedIndex=1;
			else if(_font.Bold)
				FontStyleLB.SelectedIndex=2;

			// Convert.ToInt32 rounds ties to even, so 10.5 becomes 10 and 11.5 becomes 12.
			int roundedSize=Convert.ToInt32(_font.Size);
			int i=0;
			foreach(string val in SizeLB.Items)
			{				
				if(roundedSize.ToString()==val)
				{
					SizeLB.SelectedIndex=i;
					break;
				}
				i++;
			}
			// i equals Count only when no item matched, e.g. size 13, so the number is typed into
			// SizeTB; a matching row fills SizeTB through its own handler.
			if(i==SizeLB.Items.Count)
				SizeTB.Text=roundedSize.ToString();

			StrikeoutCK.Checked=_font.Strikeout;
			UnderlineCK.Checked=_font.Underline;
			DisplayLB.Font=_displayfont;
		}
		#endregion

		#region Function
		/// <summary>
		/// 設定字型設計
		/// </summary>
		private void SetFontStyle()
		{
			// Each branch passes the FontStyle values for one effect combination: Bold 1, Italic
			// 2, Underline 4, Strikeout 8, so both checks give 12 to 15.
			if(!StrikeoutCK.Checked && !UnderlineCK.Checked)
			{
				SelectFontStyle(0,1,2,3);
				return;
			}
			if(StrikeoutCK.Checked && UnderlineCK.Checked)
			{
				SelectFontStyle(12,13,14,15);
				return;
			}
			if(!StrikeoutCK.Checked && UnderlineCK.Checked)
			{
				SelectFontStyle(4,5,6,7);
				return;
			}
			if(StrikeoutCK.Checked && !UnderlineCK.Checked)
			{
				SelectFontStyle(8,9,10,11);
				return;
			}
		}
		/// <summary>
		/// 執行字型變更
		/// </summary>
		private void SelectFontStyle(int FontStyle1,int FontStyle2,int FontStyle3,int FontStyle4)
		{
			// Arguments run in enum order, not list order, so index 1 (italic) takes the third and
			// index 2 (bold) the second; underline with index 3 gives 7. With no selection (-1) no
			// case runs.
			switch(FontStyleLB.SelectedIndex)
			{
				case 0:_displayfont=new Font(_displayfont.FontFamily.Name,_displayfont.Size,(FontStyle)FontStyle1);break;
				case 1:_displayfont=new Font(_displayfont.FontFamily.Name,_displayfont.Size,(FontStyle)FontStyle3);break;
				case 2:_displayfont=new Font(_displayfont.FontFamily.Name,_displayfont.Size,(FontStyle)FontStyle2);break;
				case 3:_displayfont=new Font(_displayfont.FontFamily.Name,_displayfont.Size,(FontStyle)FontStyle4);break;
			}
			DisplayLB.Font=_displayfont;
		}
		/// <summary>
		/// 取出符合C#的字型大小
		/// </summary>
		private float GetRealSize(int size)
		{
			// Shifts the size by a quarter point by remainder modulo 3: 10 gives 9.75, 11 gives
			// 11.25, 12 stays 12.
			int remainder=size%3;
			float fs=(float)size;
			switch(remainder)
			{
				case 1:fs=fs-0.25f;break;
				case 2:fs=fs+0.25f;break;
			}													
			return fs;
		}
		/// <summary>
		/// 設定ListBox的最上方顯示項目
		/// </summary>
		private void SetListBox(ListBox source,string SelectString)
		{
			// Unmatched text clears the selection; the list handler then sees a null item and
			// returns.
			if(!source.Items.Contains(SelectString))
			{
				source.SelectedIndex=-1;
				return;
			}
			InputFlage=false;
			int index=0;
			foreach(string SelectObj in source.Items)
			{
				if(SelectObj==SelectString)
				{
					source.SelectedIndex=index;
					break;
				}
				index++;
			}
			InputFlage=true;
			// Once both boxes hold acceptable values, restores the sample text a Leave handler
			// blanked; the silent validator keeps typing free of message boxes.
			if(CheckTextBoxValue(SizeTB,null) && CheckTextBoxValue(FontStyleTB,FontStyleLB))
				DisplayLB.Text=_rm.GetString("Sample");
		}
		/// <summary>
		/// 控制指標移動及焦點轉移
		/// </summary>
		private void SetListBox(ListBox source,Keys KeyCode)
		{
			// Up and Down step the list's selection, clamped to the first and last rows; nothing
			// happens with no row selected.
			if(KeyCode==Keys.Down || KeyCode==Keys.Up)
			{
				if(source.SelectedItem==null)
					return;
				if(KeyCode==Keys.Down)
				{
					if(source.SelectedIndex+1 > (source.Items.Count-1))
						return;
					source.SelectedIndex=source.SelectedIndex+1;
				}				
				else
				{
					if((source.SelectedIndex-1) <0)
						return;
					source.SelectedIndex=source.SelectedIndex-1;
				}
			}
		}
		/// <summary>
		/// 檢查TextBox的是否為數字
		/// </summary>
		private bool CheckTextBoxValue(TextBox source,ListBox Search,string MessageText)
		{			
			// Without a list, text must be non-empty ASCII digits; with one, it must equal an item
			// exactly. Each failure shows MessageText and refocuses the box.
			if(Search==null)
			{
				string text=source.Text;
				if(text.Length==0)
				{
					MessageBox.Show(this,MessageText,_rm.GetString("Title"),MessageBoxButtons.OK,MessageBoxIcon.Asterisk);  
					source.Focus();
					return false;
				}
				for(int i=0;i<text.Length;i++)
				{
					char ch=text[i];
					if(ch<'0' || ch>'9')
					{
						MessageBox.Show(this,MessageText,_rm.GetString("Title"),MessageBoxButtons.OK,MessageBoxIcon.Asterisk);  
						source.Focus();
						source.SelectAll();
						return false;
					}					
				}
				return true;
			}
			else
			{
				foreach(string s in Search.Items)
				{
					if(s==source.Text)
						return true;
				}
				MessageBox.Show(this,MessageText,_rm.GetString("Title"),MessageBoxButtons.OK,MessageBoxIcon.Asterisk);  
				source.Focus();
				source.SelectAll();
				return false;
			}
		}
		/// <summary>
		/// 檢查TextBox的是否為數字
		/// </summary>
		private bool CheckTextBoxValue(TextBox source,ListBox Search)
		{			
			// Silent counterpart used while typing: empty text passes, and digits are tested with
			// char.IsNumber.
			if(Search==null)
			{
				string text=source.Text;
				for(int i=0;i<text.Length;i++)
				{
					char ch=text[i];
					if(!char.IsNumber(ch))
					{						
						return false;
					}					
				}
				return true;
			}
			else
			{
				foreach(string s in Search.Items)
				{
					if(s==source.Text)
						return true;
				}				
				return false;
			}
		}
		#endregion

		#region Event
		private void FontStyleLB_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(FontStyleLB.SelectedItem==null)
				return;
			if(InputFlage)
			{
				FontStyleTB.Text=(string)FontStyleLB.SelectedItem;
				FontStyleTB.Focus();
				FontStyleTB.SelectAll();
			}									
			SetFontStyle();
		}

		private void FontStyleTB_TextChanged(object sender, System.EventArgs e)
		{
			SetListBox(FontStyleLB,FontStyleTB.Text);
		}

		private void FontStyleTB_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			SetListBox(FontStyleLB,e.KeyCode);
		}

		private void FontStyleTB_Leave(object sender, System.EventArgs e)
		{
			// Text that is no list item blanks the sample; SetListBox restores it.
			if(!FontStyleLB.Items.Contains(FontStyleTB.Text))
			{
				DisplayLB.Text=null;
			}
		}

		private void SizeLB_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(SizeLB.SelectedItem==null)
				return;
			if(InputFlage)
			{
				SizeTB.Text=(string)SizeLB.SelectedItem;
				SizeTB.Focus();
				SizeTB.SelectAll();
			}													
			float size=GetRealSize(Convert.ToInt32(SizeLB.SelectedItem));
			_displayfont=new Font(_displayfont.FontFamily.Name,size,_displayfont.Style);		
			DisplayLB.Font=_displayfont;			
		}

		private void SizeTB_TextChanged(object sender, System.EventArgs e)
		{
			SetListBox(SizeLB,SizeTB.Text);
		}

		private void SizeTB_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			SetListBox(SizeLB,e.KeyCode);
		}

		private void SizeTB_Leave(object sender, System.EventArgs e)
		{
			if(!SizeLB.Items.Contains(SizeTB.Text))
			{
				DisplayLB.Text=null;
			}
		}

		private void StrikeoutCK_CheckedChanged(object sender, System.EventArgs e)
		{
			SetFontStyle();
		}

		private void UnderlineCK_CheckedChanged(object sender, System.EventArgs e)
		{
			SetFontStyle();
		}

		private void OKBT_Click(object sender, System.EventArgs e)
		{
			if(!CheckTextBoxValue(SizeTB,null,_rm.GetString("ErrorMag1")))
				return;
			if(!CheckTextBoxValue(FontStyleTB,FontStyleLB,_rm.GetString("ErrorMag2")))
				return;
			// Digits are already checked and MaxLength 5 caps the value at 99999, so it fits an
			// int; zero passes the digit check and is rejected here.
			int enteredSize=Convert.ToInt32(SizeTB.Text);
			if(enteredSize==0)
			{
				MessageBox.Show(this,_rm.GetString("ErrorMag1"),_rm.GetString("Title"),MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
				SizeTB.Focus();
				SizeTB.SelectAll();
				return;
			}
			float size=GetRealSize(enteredSize);
			_displayfont=new Font(_displayfont.FontFamily.Name,size,_displayfont.Style);		
			// The preview itself becomes the chosen font, with its size from SizeTB.
			_font=_displayfont;
			DialogResult=DialogResult.OK;
			Close();
		}

		private void CancelBT_Click(object sender, System.EventArgs e)
		{
			DialogResult=DialogResult.Cancel;
			Close();
		}

		#endregion

		#region 國際化 Resource
		public void RedrawAllContent()
		{
			IPropertyService propertyService=(IPropertyService)ServiceManager.GetService("PropertyService");
			string resource=ResourceSpace+ServiceManager.WorkbenchService.UiLanguage;
			_rm=new ResourceManager(resource,this.GetType().Assembly);
			this.Text=_rm.GetString("Title");
			SizeLabel.Text=_rm.GetString("SizeLB");
			FontStyleLabel.Text=_rm.GetString("FontStyleLB");
			OKBT.Text=_rm.GetString("OK");
			CancelBT.Text=_rm.GetString("Cancel");			
			ExecutionGB.Text=_rm.GetString("Execution");
			ExemplificationGB.Text=_rm.GetString("Exemplification");
			StrikeoutCK.Text=_rm.GetString("Strikeout");
			UnderlineCK.Text=_rm.GetString("Underline");
			DisplayLB.Text=_rm.GetString("Sample");
			// Items are replaced by position from keys ListBoxItem0 onward, so the index-based
			// style code relies on each key matching the style at its index.
			for(int i=0;i<FontStyleLB.Items.Count;i++)
			{
				string name="ListBoxItem"+i.ToString();
				FontStyleLB.Items[i]=_rm.GetString(name);
			}
		}
		#endregion
	}
}
