/*
 * Writes a component's basic record to a binary stream: a version number, the component name, then
 * its left, top, width and height as 32-bit integers. Group components take their position from
 * their screen rectangle instead of their own Left and Top.
 */
using Vallera.DalmeRio.Component;
using System.Data;
using System.Drawing;
using System.IO;

namespace Vallera.DalmeRio.Compiler
{
    /// <summary>
    /// 基本物件編譯者
    /// </summary>
    public class BaseComponentCompiler : IComponentCompiler
    {

        #region IComponentCompilder 成員
        /// <summary>
        /// Written as the first Int32 of each record.
        /// </summary>
        private const int _Version = 1000;
        private const int _ID = 0x10;

        public BaseComponentCompiler()
	    {

	    }
        /// <summary>
        /// 取得物件的系統編號
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        public virtual int GetObjectID(BaseComponent c)
        {
            // Returns 0 unless a subclass overrides it.
            return 0;
        }
        BaseComponent _component;
        /// <summary>
        /// 編譯物件
        /// </summary>
        /// <param name="c"></param>
        /// <param name="resData"></param>
        /// <param name="stream"></param>

        public virtual void Compiler(BaseComponent c, DataSet resData, Stream stream)
        {
            _component = c;
            // The writer is not closed, since closing a BinaryWriter would also close the caller's
            // stream.
            BinaryWriter writer = new BinaryWriter(stream );
            writer.Write(_Version);
            //寫入物件名稱
            StringProcess.WriteString(writer, _component.Name);
            int left, top, width, height;
            if (c.IsGroup)
            {
                //假如是群組物件
                Rectangle rect = _component.ScreenToRectangle;
                left = rect.Left;
                top = rect.Top;
            }
            else
            {
                left = _component.Left;
                top = _component.Top;
            }
            width = _component.Width;
            height = _component.Height;

            // Order is left, top, width, height, each a little-endian Int32; for example, a group
            // with rectangle left 10 and top 20 and a component size of 100x50 writes 10, 20, 100,
            // 50.
            writer.Write(left);
            writer.Write(top);
            writer.Write(width);
            writer.Write(height);
           



        }
        #endregion
    }
}
