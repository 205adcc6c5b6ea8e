/*
 * Holds a named image together with the stream it was loaded from, an MD5 string for that content
 * and a cached color-converted copy. ConvertImage returns metafiles unchanged and otherwise keeps
 * one converted bitmap, rebuilding it when a different HmiColorType is requested. Compare treats
 * two items as the same when their names match and they share either the image instance or the MD5
 * value. Clone copies the stream bytes so the copy owns separate image and stream objects.
 */
using System;
using System.Drawing;
using System.Security.Cryptography;
using System.IO;

namespace Vallera.DalmeRio.Project 
{
    /// <summary>
    /// 圖形物件
    /// </summary>
    public class ImageItem:IDisposable 
    {
        /// <summary>
        /// 物件名稱
        /// </summary>
        public string Name
        {
            get
            {
                return _name;
            }
        }
        /// <summary>
        /// 是否為向量圖形
        /// </summary>
        public bool IsMetafile
        {
            get 
            {
                // Compares the exact runtime type, so only a Metafile instance counts.
                return (_image != null) && (_image.GetType() == typeof(System.Drawing.Imaging.Metafile));
            }
        }
        /// <summary>
        /// 轉換為指定格式
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public Image ConvertImage(HmiColorType type)
        {
            //檢查圖形是否存在存在
            if (_image == null)
                return null;
            //假如原圖為向量圖，回傳原圖
            if (IsMetafile)
                return _image;
            
            //假如已經轉換過同樣的格式，回傳已經轉換好的圖形
            if ((_convertImage != null) && (type == _colorType))
            {
                return _convertImage;
            }

            // The old conversion is disposed before it is replaced, so a caller still holding it
            // must not use it after asking for a different type.
            if (_convertImage != null)
                _convertImage.Dispose();
            if( _image is System.Drawing.Imaging.Metafile )
            {
                _stream.Position = 0;
                _convertImage = System.Drawing.Image.FromStream(_stream);
            }
            else
            {
                // Non-metafile images are cast to Bitmap, and the color type is recorded here so
                // the next call with the same type reuses the result.
                _convertImage = ImageProcess.ColorConvert((Bitmap)_image, type);
                _colorType = type;
            }
            return _convertImage;
        }
        /// <summary>
        /// 圖形
        /// </summary>
        public System.Drawing.Image Image
        {
            get
            {
                return _image;
            }
        }

        private string _name;
        private string _md5 = "";

        /// <summary>
        /// 取得MD5值
        /// </summary>
        public string MD5
        {
            get
            {
                return _md5;
            }
        }
        /// <summary>
        /// 物件串流
        /// </summary>
        public Stream Stream
        {
            get
            {
                return _stream;
            }
        }
        private Image _image;
        private Image _convertImage;
        private HmiColorType _colorType;
        private Stream _stream;
        /// <summary>
        /// 計算MD5
        /// </summary>
        private void CalculateMD5()
        {
            // The hash is computed from the stored stream; without a stream the hash stays empty.
            if (_stream != null)
            {
                _md5 = ImageProcess.CalculateMD5(_stream);
            }
            else
                _md5 = "";
        }
        /// <summary>
        /// 建構子
        /// </summary>
        /// <param name="name"></param>
        /// <param name="image"></param>
        /// <param name="calMD5"></param>
        public ImageItem(string name, Image image, Stream stream, bool calMD5)
        {
            _image = image;
            _name = name;
            _stream = stream;
            if (calMD5)
                CalculateMD5();
        }
        /// <summary>
        /// Takes the given hash as is, without reading the stream.
        /// </summary>
        public ImageItem(string name, Image image, Stream stream, string md5)
        {
            _image = image;
            _name = name;
            _md5 = md5;
            _stream = stream;
        }


        /// <summary>
        /// 比較物件是否相同
        /// </summary>
        /// <param name="src"></param>
        /// <returns></returns>
        public bool Compare(ImageItem src)
        {
            //先比較名稱
            if (src._name == _name)
            {
                //名稱相同再比較bitmap物件，假如為同一個直接回傳true
                //假如bitmap物件不同，比較MD5
                //下列情況會獲得相同圖形名稱，但圖片實體不同
                //　　　1. 按數次的「重新整理」
                //      2. 產生不同檔名但內容相同的圖片
                if (src._image == _image)
                    return true;
                // Different image objects with the same name still match when their hashes are
                // equal.
                if (_md5 == src._md5)
                    return true;
            }
            return false;
        }
        /// <summary>
        /// 複製物件
        /// </summary>
        /// <returns></returns>
        public ImageItem Clone()
        {
            // Starts with no image or stream, so an item without an image clones into an item that
            // carries only the name.
            ImageItem item =new ImageItem(_name, null,null,false);
            if (_image != null)
            {
                // Reads the whole stream from position 0 into a buffer; the new MemoryStream stays
                // open as the clone's image source.
                byte[] buffer = new byte[_stream.Length];
                _stream.Position = 0;
                _stream.Read(buffer, 0, buffer.Length);
                MemoryStream stream = new MemoryStream(buffer);
                stream.Position = 0;
                item._image = System.Drawing.Image.FromStream(stream);
                item._stream = stream;
                item._md5 = _md5;
            }
            return item;
        }
        #region IDisposable Members
        /// <summary>
        /// 釋放專案占用的記憶體
        /// </summary>
        public void Dispose()
        {
            if (_image != null)
                _image.Dispose();
            if (_convertImage != null)
                _convertImage.Dispose();
            // The images are disposed before the stream they may depend on is closed.
            if( _stream != null )
                _stream.Close();
            _convertImage = null;
            _image = null;
        }
        #endregion
        /// <summary>
        /// 轉換為描述字串
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
 	        return _name;
        }
    }
}
