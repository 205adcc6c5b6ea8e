namespace Vallera.DalmeRio.Property
{
    #region 配方輸出、輸入
    /// <summary>
    /// 按鈕活動
    /// </summary>
    public enum ActiveButtom
    {
        /// <summary>
        /// 放開
        /// </summary>
        Up=0,
        /// <summary>
        /// 按下
        /// </summary>
        Down
    }
    /// <summary>
    /// 與PLC即地源操作類型
    /// </summary>
    public enum ComOperateMode
    {
        /// <summary>
        /// 讀取所有紀錄表格名稱
        /// </summary>
        ReadRecipeList=1,
        /// <summary>
        /// 統一讀寫同表格資料
        /// <para>
        /// 讀畫面上數值->同寫元件
        /// </para>
        /// </summary>
        RWElementCorporate
    }
    #endregion
    /// <summary>
    /// 數值擺放的格式
    /// </summary>
    public enum DataType
    {
        /// <summary>
        /// 十進位
        /// </summary>
        DEC = 0,
        /// <summary>
        /// 十六進位
        /// </summary>
        HEX,
        /// <summary>
        /// 二進位編碼十進位
        /// </summary>
        BCD
    }

    #region 警報
    /// <summary>
    /// 連線資料欄位
    /// </summary>
    public enum DataIndex
    {
        /// <summary>
        /// 序號
        /// </summary>
        SerialNo = 0,
        /// <summary>
        /// 連線名稱
        /// </summary>
        ConnectName = 1,
        /// <summary>
        /// 通訊埠名稱
        /// </summary>
        COMPortName = 2,
        /// <summary>
        /// 連線狀態
        /// </summary>
        ConnectState = 3
    }
    /// <summary>
    /// 顯示日期格式，在資料類型中沒有
    /// </summary>
    public enum DateType
    {
        /// <summary>
        /// None
        /// </summary>
        None,
        /// <summary>
        /// yyyy/mm/dd
        /// </summary>
        yyyy_mm_dd,
        /// <summary>
        /// mm/dd/yyyy
        /// </summary>
        mm_dd_yyyy,
        /// <summary>
        /// dd/mm/yyyy
        /// </summary>
        dd_mm_yyyy
    }

    /// <summary>
    /// 顯示時間格式，在資料類型中沒有
    /// </summary>
    public enum TimeType
    {
        /// <summary>
        /// None
        /// </summary>
        None,
        /// <summary>
        /// hh:nn:ss
        /// </summary>
        hh_nn_ss,
        /// <summary>
        /// hh:nn
        /// </summary>
        hh_nn,
        /// <summary>
        /// nn:ss
        /// </summary>
        nn_ss
    }
    /// <summary>
    /// 警報欄位的設定值
    /// </summary>
    public enum FieldType
    {
        /// <summary>
        /// 產生日期格式
        /// </summary>
        ActionDate = 1,
        /// <summary>
        /// 產生時間格式
        /// </summary>
        ActionTime = 2,
        /// <summary>
        /// 恢復日期格式
        /// </summary>
        RestoreDate = 3,
        /// <summary>
        /// 恢復時間格式
        /// </summary>
        RestoreTime = 4,
        /// <summary>
        /// 標題
        /// </summary>
        Caption = 5,
        /// <summary>
        /// 等級
        /// </summary>
        Level = 6,
        /// <summary>
        /// 順序
        /// </summary>
        Order = 7,
        /// <summary>
        /// 已經過時間
        /// </summary>
        ElapsedTime = 8
    }
    /// <summary>
    /// 警報欄位的分割線方式
    /// </summary>
    public enum LineStyle
    {
        /// <summary>
        /// 無分割
        /// </summary>
        None,
        /// <summary>
        /// 水平分割線
        /// </summary>
        Horizontal,
        /// <summary>
        /// 垂直分割線
        /// </summary>
        Vertical,
        /// <summary>
        /// 格網形式
        /// </summary>
        Both
    }
    /// <summary>
    /// 目前警報顯示的過濾方式。
    /// </summary>
    public enum AlarmDataFilter
    {
        /// <summary>
        /// 顯示全部的警報
        /// </summary>
        All,
        /// <summary>
        /// 顯示今日的警報
        /// </summary>
        Today,
        /// <summary>
        /// 顯示當下的警報
        /// </summary>
        Now
    }
    /// <summary>
    /// 警報顯示的初始狀態
    /// </summary>
    public enum StateOrder
    {
        /// <summary>
        /// 在上面
        /// </summary>
        Before = 1,
        /// <summary>
        /// 在下面
        /// </summary>
        Next
    }
    #endregion
    #region 趨勢表顯示
    /// <summary>
    /// 趨勢表顯示資料都擺放下列顏色裡
    /// </summary>
    public enum ColumnType
    {
        /// <summary>
        /// 日期
        /// </summary>
        Date = 0,
        /// <summary>
        /// 時間
        /// </summary>
        Time = 1,
        /// <summary>
        /// 資料區
        /// </summary>
        DataSampling = 2
    }
    #endregion
    #region 圖片
    /// <summary>
    /// 數值與指針圖片呈現方向
    /// </summary>
    public enum ArrowDirection
    {
        /// <summary>
        /// 由上到下
        /// </summary>
        Up,
        /// <summary>
        /// 由下到上
        /// </summary>
        Down,
        /// <summary>
        /// 由左到右
        /// </summary>
        Left,
        /// <summary>
        /// 由右到左
        /// </summary>
        Right
    }
    #endregion
}
