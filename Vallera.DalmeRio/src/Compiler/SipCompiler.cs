/*
 * Writes the project's SIP map to a UTF-8 XML file: a SIP_MAP root holding a ShowScreenPage
 * element with the manager's show page, then one room element per row of the map table. Layout
 * whitespace is written by hand with explicit tabs and CRLF pairs.
 */
namespace Vallera.DalmeRio.Compiler {
	using System.Text;
	using System.CodeDom;
	using System.Windows.Forms;
	using System.Data;
    using System.Xml;

	using Vallera.DalmeRio.Project;
	using Vallera.DalmeRio.Compiler;
	using Vallera.DalmeRio.Project.F7000;

	internal class SipCompiler {
		private SipCompiler() {
		}

        public static void OutputXmlFile(string filename, IProject project)
        {
            //設定
            string keyPhoneNumber = "Phone Number";
            string keyIpAdr = "IP Address";
            string keyComment = "Comment";

            //文字写入クラス
            XmlTextWriter tw = new XmlTextWriter(filename,System.Text.Encoding.UTF8);

            SipMapManager PhoneMap = (SipMapManager)project.GetManager("SipMapManager");
            // Each row must have the Phone Number, IP Address and Comment columns named above, or
            // the DataRow indexer throws.
            DataTable roomTable = PhoneMap.GetDataTable();

            //XML宣言の書き込み
            tw.WriteStartDocument();
            tw.WriteWhitespace("\r\n");

            //SIPの書き込み
            tw.WriteStartElement("SIP_MAP");
            tw.WriteWhitespace("\r\n\r\n");

            //Show ScreenNo
            tw.WriteWhitespace("\t");
            tw.WriteStartElement("ShowScreenPage");
            tw.WriteValue( PhoneMap.GetShowPage() );
            tw.WriteEndElement();
            tw.WriteWhitespace("\r\n");

            //roomタグの書き込み
            foreach (DataRow dr in roomTable.Rows)
            {
                tw.WriteWhitespace("\t");
                //開始タグ
                tw.WriteStartElement("room");
                //属性の書き込み
                tw.WriteAttributeString("id", dr[keyPhoneNumber].ToString());
                tw.WriteAttributeString("ip", dr[keyIpAdr].ToString());
                tw.WriteWhitespace(" ");
                //終了タグ
                tw.WriteEndElement();

                // Each room is followed by an XML comment; the trailing space keeps the text from
                // ending in '-', which WriteComment rejects, though a value containing '--' still
                // throws.
                tw.WriteWhitespace("\t");
                //コメントの書き込み
                tw.WriteComment("Comment :" + dr[keyComment].ToString() + " ");
                tw.WriteWhitespace("\t\r\n");
            }

            tw.WriteWhitespace("\r\n");
            //SIP_MAP終了
            tw.WriteEndElement();
            //ドキュメント終了
            tw.WriteEndDocument();

            tw.Close();
        }
	}
}
