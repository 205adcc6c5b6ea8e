/*
 * Single shared registry of HMI device modules, reached through the static Hmi property.
 * LoadFromXml and LoadFromStream parse the same XML layout. Each clears the table and then, until
 * the closing HMI element, creates an HmiDevice for every Module element and keys it by the
 * device's ID. GetHmi(int) looks a device up by that ID, and GetHmi() returns all devices sorted
 * by their text form.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Vallera.DalmeRio.Service;
using System.IO;
using System.Collections;

namespace Vallera.DalmeRio.Device
{
    public class HmiManager:AbstractService
    {
        /// <summary>
        /// 固定全局操作物件
        /// </summary>
        public static HmiManager Hmi
        {
            get
            {
                return _Hmi;
            }
        }
        /// <summary>
        /// HMI的模組列表
        /// </summary>
        private Hashtable _HmiList = new Hashtable();
        //使用單態設計
        private static HmiManager _Hmi = new HmiManager();

        private HmiManager()
        { 
            
        }
        /// <summary>
        /// 從XML讀取HMI參數
        /// </summary>
        public void LoadFromXml(string xmlfile_name)
        {
            HmiDevice Hmi = null;
            XmlTextReader reader = new XmlTextReader(xmlfile_name);
            // A null resolver keeps the reader from fetching external DTDs or entities, and
            // dropping whitespace nodes keeps them out of the Name checks below.
            reader.XmlResolver = null;
            reader.WhitespaceHandling = WhitespaceHandling.None;
            reader.MoveToContent();

            // The table is emptied before parsing, so a load replaces the previous devices rather
            // than merging with them.
            _HmiList.Clear();
            while (reader.Read())
            {
                if (reader.Name == "HMI" &&
                                    reader.NodeType == XmlNodeType.EndElement)
                {
                    break;
                }

                if (reader.NodeType == XmlNodeType.EndElement)
                {
                    continue;
                }

                #region Board
                switch (reader.Name)
                {
                    case "Module":
                        Hmi = new HmiDevice();
                        Hmi.LoadFromXml(reader);
                        // Hashtable.Add throws ArgumentException when two modules share an ID,
                        // which ends the load with the earlier modules already stored.
                        _HmiList.Add(Hmi.ID, Hmi);
                        break;
                }

                #endregion
            }
            reader.Close();
        }
        /// <summary>
        /// Same parsing as LoadFromXml but from an open stream; closing an XmlTextReader built on a
        /// stream also closes that stream.
        /// </summary>
        public void LoadFromStream(Stream stream)
        {
            HmiDevice Hmi = null;
            XmlTextReader reader = new XmlTextReader(stream);
            reader.XmlResolver = null;
            reader.WhitespaceHandling = WhitespaceHandling.None;
            reader.MoveToContent();

            _HmiList.Clear();
            while (reader.Read())
            {
                if (reader.Name == "HMI" &&
                                    reader.NodeType == XmlNodeType.EndElement)
                {
                    break;
                }

                if (reader.NodeType == XmlNodeType.EndElement)
                {
                    continue;
                }

                #region Board
                switch (reader.Name)
                {
                    case "Module":
                        Hmi = new HmiDevice();
                        Hmi.LoadFromXml(reader);
                        _HmiList.Add(Hmi.ID, Hmi);
                        break;
                }

                #endregion
            }
            reader.Close();
        }

        /// <summary>
        /// 透過HMI編號取得HMI物件
        /// </summary>
        /// <param name="HmiNo"></param>
        /// <returns></returns>
        public HmiDevice GetHmi(int HmiNo)
        {
            // Returns null when no device was loaded with this ID.
            if (_HmiList.ContainsKey(HmiNo))
            {
                return (HmiDevice)_HmiList[HmiNo];
            }
            return null;
        }
        /// <summary>
        /// 取得HMI設備列表
        /// </summary>
        /// <returns></returns>
        public HmiDevice[] GetHmi()
        {
            ArrayList list = new ArrayList();
            list.AddRange(_HmiList.Values);
            // Sorting uses a culture-sensitive comparison of each device's ToString result, not
            // the numeric ID.
            list.Sort(new HmiComparer());
            return (HmiDevice[])list.ToArray(typeof(HmiDevice));
        }
        private class HmiComparer:IComparer
        { 
            public HmiComparer()
	        {}

            #region IComparer 成員

            public int Compare(object x, object y)
            {
                return x.ToString().CompareTo(y.ToString());
            }

            #endregion
        }
    }
}
