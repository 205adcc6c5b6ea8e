using System;
using System.Resources;
using System.Data;
using System.Windows.Forms;
using System.Collections;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.UI;
namespace Vallera.DalmeRio.Device.Mitsubishi
{
	/// <summary>
	///Mitsubishi Electric FX3U 公司設備
	///實作設備驅動程式
	/// </summary>
	public class Mitsubishi_FX : AbstractController
	{
		/// <summary>
		/// Driver for this controller family. The address dialog and the communication setup are
		/// handed to Mitsubishi_FX_Dialog and Communication.
		/// </summary>
		public Mitsubishi_FX(int id, string company, string modelName,string file):base(id, company, modelName,file)		{

		}

		#region method 實作父類別之介面





		//開啟一個設定對話框, 讓使用者 選擇 address
		public override DialogResult ShowDialog(IWin32Window owner, int type, ref PlcAddress address)
		{
			//建立一個對話框 需客戶實作 , 回傳一個address
			//開啟一個對話框 必定要實作IRedrawAllContent
			Mitsubishi_FX_Dialog dlg=new Mitsubishi_FX_Dialog(this,type);
			dlg.Address=address;
			// The caller's address is overwritten only when the user confirms with OK. On cancel
			// the ref argument is left as it was passed in.
			DialogResult Result=dlg.ShowDialog(owner);
			if(Result==DialogResult.OK)
				address=dlg.Address;
			return Result;
		}


		/// <summary>
		/// 實作建立communication的演算法 由訊框頭 建立 通訊物件
		/// </summary>
		/// <param name="list"></param>
		/// <param name="table"></param>
		public override void BuildBestCommunication(System.Collections.ArrayList  list , System.Data.DataTable table)
		{
			Communication  comm=new  Communication();
			comm.BuildBestCommunication(list,table);
		}



		#endregion
	}


	/// <summary>
	///Mitsubishi Electric FX3U 公司設備
	///說明: 實作 Relay 裝置的 連線設定格式
	/// </summary>
	public class Relay_MemoryDevice:AbstractMemoryDevice
	{
		public Relay_MemoryDevice():base()
		{

		}
		#region method 實作父類別之抽象方法



		/// <summary>
		/// Returns an empty string for any address that fails CheckMemoryDevice or has an unknown
		/// format, so callers treat "" as invalid.
		/// </summary>
		public override string ConvertToString(PlcAddress address)
		{
			if(false==CheckMemoryDevice(address))
				return "";	//不合法, 則傳回空字串
			string res="";	//回傳值
			res=DeviceSymbol;	//先指定 裝置名稱
			switch (this.AddressFormat)
			{
				
				case AddressFormats.Decimal:		//10進位
					//不需轉換
					res+=address.Address.ToString ();
					break;
				case AddressFormats.Octal:		//8進位
					//轉換成8進位
					res+=NumericConvert.ToOctal(Convert.ToUInt32(address.Address));
					
					break;
				case AddressFormats.Hexadecimal:			//16進位
					// For example, address 255 in hex format becomes the symbol followed by "FF".
					res+=address.Address.ToString ("X");
					break;
				default:
					return "";  //不合法
			}
			return res;
		}



		/// <summary>
		/// An address is valid only if the device ID matches, the length is at least 1 and arrays
		/// are supported when the length is above 1. The data type must also be listed, and the
		/// whole span must stay inside Address_Min..Address_Max with the required alignment.
		/// </summary>
		private bool CheckMemoryDevice(PlcAddress address)
		{
			if(address.DeviceID!=this.DeviceID)	//裝置代碼 必須相同
				return false;
			if (address.Length<=0)		//陣列長度最少需一個
				return false ;
			if(address.Length>1 && (false==this.SupportArray))
				//如果陣列長度不等於 1, 但裝置卻不支援陣列 則不合法
				return false;
			//檢查資料型別是否合法
			bool typeSupported=false;
			foreach(int n in SupportDataType)
			{
				if(address.DataType==n )
				{

				
					typeSupported=true;	
					break ;

				}

			}
			if(false==typeSupported)
				return false;		//找不到合法的資料型別

			if(address.Address<this.Address_Min)
				return false ;
			if(address.Address>this.Address_Max)
				return false;

			// Tunits is the span in bits that the array covers, counted from the start address.
			int Tunits=0;
			//舉例 Relay  存取  資料型別型別 100  ~120
			//宣告一個 Address.DataType=WORD  長度為 2  
			//如果address.Address=119 則超出範圍 (因一個WORD 需要 16BIT, 而 此裝置不足一個WORD) 本身不是位址錯
			// 必須要是連續兩個才行

			switch (address.DataType)
			{
				
				// Only data types 1-4 and 130-133 are accepted. Any other type is rejected even
				// when it appears in SupportDataType.
				case 1 :
					Tunits=address.Length ;
					break ;
				case 2 :
				case 130 :
					Tunits=address.Length *8 ;// 每一個BYTE 有8位元
					break ;
				case 3 :
				case 131 :
					Tunits=address.Length *16;		//16位元=一個WORD
					break ;
				case 4 :
				case 132 :
				case 133 :
					Tunits=address.Length *32 ;		//32位元
					break ;
				default : //只能接受 , 表1~4 位元格式
					return false ;

			}
			// Subtracting one turns the span into the offset of the last bit. With a range of
			// 100..120, a WORD at 119 needs bits up to 134 and is rejected.
			Tunits-- ;	//可用位元數
			if(address.Address+ Tunits >this.Address_Max)
				return false ;	//陣列超過範圍

				//判斷位址是否正確 Write to  DB8 [state0] , Count=1 , SubAddress=6 , Data=1 ' (DB8[state1].B6)
		//舉1  D.1 D.2 D.3 為不連續走法  
		//舉2   按照定義走法  D.0~15  D.16~31..... 每隔16 Bit 才是有效的Bit 位置
			if((address.DataType & 0xf)>1)		//非1位元格式的位址
			{
				// For non-bit types the offset from Address_Min must be a multiple of Alignment.
				// With Min=100 and Alignment=16, 116 passes and 110 fails.
				int m=address.Address -this.Address_Min ;
				if(m% this.Alignment !=0)	//不等於對齊單位
					return false;
			}


			return true ;
		}


		/// <summary>
		/// Parses the text in the device's own base, then validates it. output is written only on
		/// success, so on failure it is left untouched.
		/// </summary>
		public override bool ConvertToPlcAddress(string symbol, int type, int length, ref PlcAddress output)
		{
			//一定要把 HEX /dec / oct 分原則
			string s=symbol.Trim().ToUpper();	//先去除空白 再全換成大寫
			PlcAddress  pp=new PlcAddress (this.DeviceID , 0, 0,0,length);	//交換區
			if(false==s.StartsWith (DeviceSymbol))
				return false ;	//代表
			if(pp.Length<=0)		//陣列長度最少需一個
				return false ;
			if(pp.Length>1 && (false==this.SupportArray ))
				return false;		//無法支援 陣列

			// The text must start with DeviceSymbol. Everything after the symbol is the number;
			// for example "D17" in octal format gives 15.
			s=s.Substring(DeviceSymbol.Length);
			//去除裝置名稱剩下位址
			int n=0 ;
			switch (this.AddressFormat)
			{
				
					//共有 兩大類連線設定位址格式 一種十進位, 一種 8進位
				case AddressFormats.Decimal:		//10進位
					//不需轉換

					if(NumericConvert.IsNumeric (s,Vallera.DalmeRio.NumericConvert.NumericType.Decimal ))
						n=Convert.ToInt32 (s);
					else
						return false;
					break;
				case AddressFormats.Octal:		//8進位
					//轉換成8進位
					if(NumericConvert.IsNumeric (s,Vallera.DalmeRio.NumericConvert.NumericType.Octal ))
						n=Convert.ToInt32 (s,8);		//將八進位轉成10進位 在指定給  n位址
					else
						return false;
					
					break;
				case AddressFormats.Hexadecimal:			//16進位
					if(NumericConvert.IsNumeric (s,Vallera.DalmeRio.NumericConvert.NumericType.Hexadecimal))
						n=Convert.ToInt32 (s,16);		//將16進位轉成10進位 在指定給  n位址
					else
						return false; 
					break;
				default:
					return false ;
			}
			pp.Address =n;		//找回位址, 指定到 交換區 , 再驗證
			pp.DataType =type ;
			// SubAddress is always reset to 0 here, so bit positions never come from the text.
			pp.SubAddress =0;		//子位址 都先指定為0
			//Device=Relay,Address=100~200,AddrFormat=8進位,SupportArray=True,Alignment=16,SupportDataType=1、2、3、4、132、130、131、133
			//先驗證是否合法位址 , 再回傳位址
			if(false==CheckMemoryDevice(pp))
				return false ;
			//正確則 指定到 傳出參數 中
			output.Address =pp.Address ;
			output.DataType =pp.DataType ;
			output.DeviceID =pp.DeviceID ;
			output.SubAddress =pp.SubAddress ;
			output.Length =pp.Length ;
			return true ;
		}


		/// <summary>
		/// Steps past this element by its size in bits divided by NumberOfBits. For example, five
		/// 32-bit elements on a 16-bit device starting at D10 lead to D20.
		/// </summary>
		public override PlcAddress GetNextElement(PlcAddress address)
		{
			if(false==CheckMemoryDevice(address))
				return PlcAddress.Empty	;	//不合法, 則傳回空位址
			int n=0 ;	//表示 要跳多少位址數
			PlcAddress res=address ;
			//舉例  address=D0 , Length=5   次一個要找 D5   因為一次取五個
			//address=SM100 Length=32   次一個要找    SM164
			//address =D10 Length=5 , Type =32Bit
			// 次一個要找 D20:那麼D10 , 5 ,0  佔了  D10, D11 / D12, D13 /D14,D15  /D16 
			switch (address.DataType)
			{
				
				case 1 :
					n=address.Length  ;
					break ;
				case 2 :
				case 130 :
					n=address.Length *8 ;// 每一個BYTE 有8位元
					break ;
				case 3 :
				case 131 :
					n=address.Length *16;		//16位元=一個WORD
					break ;
				case 4 :
				case 132 :
				case 133 :
					n=address.Length *32 ;		//32位元
					break ;
				
			}
			// SubAddress is carried over unchanged.
			res.Address=res.Address+n/NumberOfBits;		//指定到下一個位址, 不處理 SubAddress			

			// When the next element would fall out of range, the original address is returned
			// rather than Empty. Callers can detect the end by comparing the result with the
			// input.
			if(false==CheckMemoryDevice(res))
				return address ;	//位址不合法, 則 傳回 原先的位址
			return res ;		//合法則傳回 正確位址
		}
		#endregion
	}
}
