namespace Vallera.DalmeRio.Component
{
    /// <summary>
    /// LINK專用的組態設定class，由“關聯物件設定”功能所呼叫的Class
    /// </summary>
    public class AttributeLink
    {
        /// <summary>
        /// “關聯物件設定”的屬性介面名稱集合(欄位)
        /// </summary>
        public string ClassType = "";

        /// <summary>
        /// “關聯物件設定”的屬性介面Dll名稱(欄位)
        /// </summary>
        public string Dll = "";


        /// <summary>
        /// Both fields start as empty strings, so readers can test length instead of null.
        /// </summary>
        public AttributeLink()
        {
        }

    }
}
