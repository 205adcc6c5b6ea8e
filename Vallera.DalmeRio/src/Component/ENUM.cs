using System;

namespace Vallera.DalmeRio.Component
{
	#region 共通用

	/// <summary>
	/// 功能
	/// </summary>
	public enum Functions
	{
		/// <summary>
		/// 空
		/// </summary>
		Empty,
		/// <summary>
		/// 控制開
		/// </summary>
		SetOn,
		/// <summary>
		/// 控制關
		/// </summary>
		SetOff,
		/// <summary>
		/// 瞬間閉合
		/// </summary>
		Momentary,
		/// <summary>
		/// 切換開關
		/// </summary>
		Toggle,
		/// <summary>
		/// 換頁
		/// </summary>
		ChangePage,
		/// <summary>
		/// 返回上頁
		/// </summary>
		ChangePrePage,
		/// <summary>
		/// 設定值
		/// </summary>
		SetValue,
		/// <summary>
		/// 吋動
		/// </summary>
		Jog,
		/// <summary>
		/// 組合開關
		/// </summary>
		ComplexState,
		/// <summary>
		/// 換語言
		/// </summary>
		ChangeLang = 11,
		/// <summary>
		/// 新增配方
		/// </summary>
		Recipe_Add,
		/// <summary>
		/// 刪除配方
		/// </summary>
		Recipe_Remove,
		/// <summary>
		/// 修改配方
		/// </summary>
		Recipe_Modify,
		/// <summary>
		/// 上傳配方
		/// </summary>
		Recipe_Upload,
		/// <summary>
		/// 下載配方
		/// </summary>
		Recipe_Download,
		/// <summary>
		/// 登入
		/// </summary>
		Login,
		/// <summary>
		/// 登出
		/// </summary>
		Logout,
		/// <summary>
		/// 將警報資料匯出
		/// </summary>
		ExportAlarmData,
		/// <summary>
		/// 清空警報資料
		/// </summary>
		RemoveAlarmData,
		/// <summary>
		/// 開啟數字鍵盤
		/// </summary>
		InputNumeric,
		/// <summary>
		/// 將取樣資料匯出
		/// </summary>
		ExportDataSampling = 25,
		/// <summary>
		/// 匯出配方
		/// </summary>
		ExportRecipe,
		/// <summary>
		/// 匯入配方
		/// </summary>
		ImportRecipe,
		/// <summary>
		/// 配方選定第一筆
		/// </summary>
		Recipe_First,
		/// <summary>
		/// 配方選定上一筆
		/// </summary>
		Recipe_Prior,
		/// <summary>
		/// 配方選定下一筆
		/// </summary>
		Recipe_Next,
		/// <summary>
		/// 配方選定最後一筆
		/// </summary>
		Recipe_Last,
		/// <summary>
		/// 畫面顯示
		/// </summary>
		ShowWindow = 22,
		/// <summary>
		/// 畫面關閉
		/// </summary>
		HideWindow,
		/// <summary>
		/// 開啟小算盤
		/// </summary>
		ShowCalculator = 32,
	}

	/// <summary>
	/// 小算盤模式
	/// </summary>
	public enum KeyboardLabelStyle
	{
		/// <summary>
		/// 輸入資料
		/// </summary>
		InputValue=	1,
		/// <summary>
		/// 最小值顯示
		/// </summary>
		MinValue = 2,
		/// <summary>
		/// 最大值顯示
		/// </summary>
		MaxValue = 3
	}

	#endregion
	#region 開關
	/// <summary>
	/// 開關類型
	/// </summary>
	public enum BitSwitchType
	{
		/// <summary>
		/// 設定開關
		/// </summary>
		SetOn=1,
		/// <summary>
		/// 關閉開關
		/// </summary>
		SetOff,
		/// <summary>
		/// 瞬間閉合
		/// </summary>
		Momentary,
		/// <summary>
		/// 切換開關
		/// </summary>
		Toggle
	}
	/// <summary>
	/// 開關外框線形
	/// </summary>
	public enum LineStyles
	{
		/// <summary>
		/// 實線
		/// </summary>
		Solid=0,
		/// <summary>
		/// 虛線
		/// </summary>
		Dash
	};
	/// <summary>
	/// 按鈕類型
	/// </summary>
	public enum ButtonTypes
	{
		/// <summary>
		/// 功能按鈕
		/// </summary>
		Control=0,
		/// <summary>
		///字母按鈕
		/// </summary>
		Char
	};
	/// <summary>
	/// 開關顯示類型
	/// </summary>
	public enum ShowGridType
	{
		/// <summary>
		/// 圖片顯示
		/// </summary>
		Image=0 ,
		/// <summary>
		/// 文字顯示
		/// </summary>
		Text ,
		/// <summary>
		/// 開關顯示類型
		/// </summary>
		Code
	}
	/// <summary>
	/// 連動數值自動增減按鈕類型
	/// </summary>
	public enum ButtonStateTypes
	{
		/// <summary>
		/// 單次觸發
		/// </summary>
		Single = 0,
		/// <summary>
		/// 多次增加
		/// </summary>
		MulitInc,
		/// <summary>
		/// 多次減少
		/// </summary>
		MulitDec
	}
	/// <summary>
	/// 單字母輸入對話盤格式
	/// </summary>
	public enum CharFormat
	{
		/// <summary>
		/// 向左移位方式輸入
		/// </summary>
		AB=0,
		/// <summary>
		/// 向右移位方式輸入
		/// </summary>
		BA,
		/// <summary>
		/// 左對齊靠右
		/// </summary>
		A_B_, 
		/// <summary>
		/// 右對齊靠左
		/// </summary>
		_A_B
	}
	/// <summary>
	/// 連動數值增減方式
	/// </summary>
	public enum IncreaseMode
	{
		/// <summary>
		/// 固定增減
		/// </summary>
		Fixed=0,
		/// <summary>
		/// 快速增減
		/// </summary>
		Fast
	}
	#endregion

	#region 標籤
	/// <summary>
	/// 標籤類型
	/// </summary>
	public enum LabelStyle
	{
		/// <summary>
		/// 數字
		/// </summary>
		Number=0,
		/// <summary>
		/// 日期時間
		/// </summary>
		DataAndTime
	};
	#endregion

	#region 儀表控制
	/// <summary>
	/// 編碼器數值操作模式
	/// </summary>
	public enum NumericOperateMode
	{
		/// <summary>
		/// 讀取
		/// </summary>
		Read=0,
		/// <summary>
		/// 寫入
		/// </summary>
		Write,
		/// <summary>
		/// 讀寫
		/// </summary>
		ReadWrite
	}
	/// <summary>
	/// 位元開關設定類型
	/// </summary>
	public enum MemenoryType
	{
		/// <summary>
		/// 高位在前
		/// </summary>
		HiLow=0,
		/// <summary>
		/// 低位在前
		/// </summary>
		LowHi,
		/// <summary>
		/// 高位補16個0
		/// </summary>
		Hi_Hi_,
		/// <summary>
		/// 低位補16個0
		/// </summary>
		_Low_Low
	}
	
	/// <summary>
	/// 多奇雞骨牌設定類型類型
	/// </summary>
	public enum MultistageType
	{
		/// <summary>
		/// 最低數位
		/// </summary>
		LSB=9,
		/// <summary>
		/// 全數值
		/// </summary>
		Value
	}

	/// <summary>
	/// 數值顯示類型
	/// </summary>
	public enum NumericDisplayType
	{
		/// <summary>
		/// 十進位無號形態
		/// </summary>
		UnsignDecimal=0,
		/// <summary>
		/// 十進位有號形態
		/// </summary>
		SignDecimal=1,
		/// <summary>
		/// 八進位無號形態
		/// </summary>
		Octal=2,
		/// <summary>
		/// 十六進位無號形態
		/// </summary>
		Hexadecimal=3,
		/// <summary>
		/// BCD編碼形態
		/// </summary>
		BCD=4
	};
	/// <summary>
	/// 連動數值鍵盤外觀
	/// </summary>
	public enum BSipButtonComm
	{
		/// <summary>
		/// 設定值按鈕
		/// </summary>
		KEY_0,
		/// <summary>
		/// 設定值按鈕
		/// </summary>
		KEY_1,
		/// <summary>
		/// 設定值按鈕
		/// </summary>
		KEY_2,
		/// <summary>
		/// 設定值按鈕
		/// </summary>
		KEY_3,
		/// <summary>
		/// 設定值按鈕
		/// </summary>
		KEY_4,
		/// <summary>
		/// 設定值按鈕
		/// </summary>
		KEY_5,
		/// <summary>
		/// 設定值按鈕
		/// </summary>
		KEY_6,
		/// <summary>
		/// 設定值按鈕
		/// </summary>
		KEY_7,
		/// <summary>
		/// 設定值按鈕
		/// </summary>
		KEY_8,
		/// <summary>
		/// 設定值按鈕
		/// </summary>
		KEY_9,
		/// <summary>
		/// 清除按鈕
		/// </summary>
		KEY_10,
		/// <summary>
		/// 向左按鈕
		/// </summary>
		KEY_11,
		/// <summary>
		/// 向右按鈕
		/// </summary>
		KEY_12,
		/// <summary>
		/// 上鍵
		/// </summary>
		KEY_13,
		/// <summary>
		/// 下鍵
		/// </summary>
		KEY_14,
		/// <summary>
		/// 左鍵
		/// </summary>
		KEY_15,
		/// <summary>
		/// 右鍵
		/// </summary>
		KEY_16
	}
	#endregion

	#region 警報群組

    /// <summary>
    /// 警報操作。
    /// </summary>
    public enum ArrowDirection
    {
        /// <summary>
        /// 向上
        /// </summary>
        Up,
        /// <summary>
        /// 向下
        /// </summary>
        Down,
        /// <summary>
        /// 向左
        /// </summary>
        Left,
        /// <summary>
        /// 向右
        /// </summary>
        Right
    }

    /// <summary>
    /// 箭頭組件按鈕種類。
    /// </summary>
    public enum ArrowType
    {
        /// <summary>
        /// 加一個數字
        /// </summary>
        Up,
        /// <summary>
        /// 減一個數字
        /// </summary>
        Down
    }
    #endregion

    #region 曲線圖
    /// <summary>
    /// 曲線圖顯示類型
    /// </summary>
    public enum ChartStyle
    {
        /// <summary>
        /// XY模式
        /// </summary>
        XYChart,
        /// <summary>
        /// 即時，不自動清除 
        /// </summary>
        ImmediatelyChart,
        /// <summary>
        /// 歷史，自動清除
        /// </summary>
        HistoricalChart
    }

    /// <summary>
    /// 曲線圖曲線模式
    /// </summary>
    public enum ChartType
    {
        /// <summary>
        /// Curve
        /// </summary>
        Curve,
        /// <summary>
        /// Sawtooth
        /// </summary>
        Sawtooth,
        /// <summary>
        /// BarChart
        /// </summary>
        BarChart
    }

    /// <summary>
    /// 曲線點的顯示模式
    /// </summary>
    public enum PointStyle
    {
        /// <summary>
        /// 圓形
        /// </summary>
        Circle = 0,
        /// <summary>
        /// 三角性
        /// </summary>
        Triangle,
        /// <summary>
        /// 方形
        /// </summary>
        Rectangle,
        /// <summary>
        /// 菱形
        /// </summary>
        Rhombus,
        /// <summary>
        /// 倒三角
        /// </summary>
        InvertedTriangle,
        /// <summary>
        /// 交叉
        /// </summary>
        XSymbol,
        /// <summary>
        /// 蝴蝶
        /// </summary>
        Bow
    }

    /// <summary>
    /// 曲線頁面啟始類型
    /// </summary>
    public enum DetonateType
    {
        /// <summary>
        /// 資料改變時
        /// </summary>
        DataChange,
        /// <summary>
        /// 由OFF到ON變換時
        /// </summary>
        RisingEdge,
        /// <summary>
        /// 由ON到OFF變換時
        /// </summary>
        FallingEdge,
        /// <summary>
        /// 由 ON 到 OFF及由 OFF 到 ON 變換時
        /// </summary>
        RisingAndFallinfEdge
    }
    #endregion

    #region 配方
    /// <summary>
    /// 配方用的多語文字輸入框的類型
    /// </summary>
    public enum RecipeTextBoxStyle
    {
        /// <summary>
        /// 表單名稱
        /// </summary>
        TableName = 1,
        /// <summary>
        /// 紀錄名稱
        /// </summary>
        RecordName = 2,
        /// <summary>
        /// 元素名稱
        /// </summary>
        ElementName = 3,
    }
    #endregion

	#region 多狀態
	/// <summary>
	/// 多狀態顯示內容類型
	/// </summary>
	public enum DrawType
	{
		/// <summary>
		/// 文字
		/// </summary>
		Text,
		/// <summary>
		/// 圖片
		/// </summary>
		Image
	};
	/// <summary>
	/// 多狀態切換型態
	/// </summary>
	public enum ChangeMode
	{
		/// <summary>
		/// 自動換狀態(依據時間變換)
		/// </summary>
		Time=0,
		/// <summary>
		/// 手動變換(依據數值變換)
		/// </summary>
		Manual
	}
	/// <summary>
	/// 多狀態語系自動切換方式
	/// </summary>
	public enum LanguageChangeMode
	{
		/// <summary>
		/// 不同步
		/// </summary>
		NoSync=0,
		/// <summary>
		/// 同步所有語系
		/// </summary>
		SyncAllLanguage,
		/// <summary>
		/// 同步非預設語系
		/// </summary>
		SyncNODefaultLanguge
	}
	#endregion

	/// <summary>
	/// 選取項目改變時的處理委派
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="index"></param>
	public delegate void SelectChangedHandler(object sender, int index);
}
