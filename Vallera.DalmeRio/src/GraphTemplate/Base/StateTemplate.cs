/*
 * Holds a named, ordered list of state items and reads or writes it as binary data through
 * BinaryReader and BinaryWriter with Unicode string encoding. SaveToStream writes a leading Int32,
 * the name, the item count and then each item's fields followed by its length-prefixed image
 * bytes. LoadFromStream reads the same fields back in the same order, so a change to one method's
 * layout must be matched in the other. GetImage returns an item's image by position, and Clone
 * builds a new template from the name and a clone of the item collection.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;

namespace Vallera.DalmeRio.GraphTemplate.Base
{
    /// <summary>
    /// 状态图集对象模板
    /// </summary>
    public class StateTemplate:ICloneable
    {
        public string Name = "";
        private StateCollections _items = new StateCollections();
        public StateCollections Items
        {
            get
            {
                return this._items;
            }
        }

        public StateTemplate()
        {
        }

        #region 得到当前预设对象的图象

        /// <summary>
        /// 得到当前预设对象的图象
        /// </summary>
        /// <returns></returns>
        public Image GetImage(int index)
        {
            // A negative index or one at or past Count returns null instead of throwing.
            if (this._items.Count <= index || index < 0)
            {
                return null;
            }
            else
            {
                return this._items[index].Image;
            }
        }
        #endregion
#region 辅助方法
        #region 从流加载对象模板
        /// <summary>
        /// 从流加载对象模板
        /// </summary>
        /// <param name="stream">流</param>
        public void LoadFromStream(Stream stream)
        {
            BinaryReader r;

            r = new BinaryReader(stream,Encoding.Unicode);
            // The leading Int32 that SaveToStream writes is read and discarded; its value is never
            // checked.
            r.ReadInt32();
            this.Name = r.ReadString();
            int count = r.ReadInt32();

            // Existing items are removed first, so loading replaces the list rather than appending
            // to it.
            this._items.Clear();
            for (int i=0;i<count;i++)
            {
                StateItem item = new StateItem();
                item.Name = r.ReadString();
                item.StateValue = r.ReadInt32();
                item.UseTransparent = r.ReadBoolean();
                // The colour is stored as the packed ARGB Int32 that ToArgb produces.
                item.TransparentColor = Color.FromArgb(r.ReadInt32());
                
                item.ImageMD5 = r.ReadString();
                // An empty string on disk stands for a null ImageMD5, the reverse of the mapping
                // in SaveToStream.
                if (item.ImageMD5 == "") item.ImageMD5 = null;

                // A length of zero means the item has no image, and its Image and Stream are left
                // unset.
                int imageLength = r.ReadInt32();
                if (imageLength > 0)
                {
                    MemoryStream memStream;
                    memStream = new MemoryStream(r.ReadBytes(imageLength));
                    memStream.Position = 0;
                    item.Image = Image.FromStream(memStream);
                    // The memory stream is kept on the item rather than closed, because GDI+ needs
                    // the source stream of Image.FromStream to stay open for the image's lifetime.
                    item.Stream = memStream;
                }
                this._items.Add(item);
            }
        }
        #endregion

        #region 向流保存对象模板
        /// <summary>
        /// 向流保存对象模板
        /// </summary>
        /// <param name="stream">流</param>
        public void SaveToStream(Stream stream)
        {
            BinaryWriter w = new BinaryWriter(stream,Encoding.Unicode);
            // LoadFromStream reads this header value back and ignores it.
            w.Write(2000);//版本
            w.Write(this.Name);
            w.Write(this._items.Count);
            foreach (StateItem item in this._items)
            {
                w.Write(item.Name);
                w.Write(item.StateValue);
                w.Write(item.UseTransparent);
                w.Write(item.TransparentColor.ToArgb());

                if (item.ImageMD5 == null)
                {
                    w.Write("");
                }
                else
                {
                    w.Write(item.ImageMD5);

                }

                if (item.Image != null)
                {
                    MemoryStream memstream = new MemoryStream();
                    // The image is re-encoded in its own RawFormat before its bytes are written.
                    item.Image.Save(memstream,item.Image.RawFormat);
                    memstream.Position = 0;
                    // The count written matches the length of the array GetBuffer returns, and
                    // LoadFromStream reads exactly that many bytes back.
                    w.Write(memstream.Capacity);
                    w.Write(memstream.GetBuffer());
                    memstream.Close();
                }
                else
                {
                    // A zero length marks an item without an image.
                    w.Write(0);
                }
            }
        }
        #endregion

        #region IClone 成员
        /// <summary>
		/// 克隆
		/// </summary>
		/// <returns></returns>
        public object Clone()
        {
            StateTemplate copy = new StateTemplate();
            copy.Name = this.Name;
            // How deeply the items are copied is left to StateCollections.Clone.
            copy._items = (StateCollections)this._items.Clone();
            return copy;
        }
        

        #endregion
#endregion
    }
}
