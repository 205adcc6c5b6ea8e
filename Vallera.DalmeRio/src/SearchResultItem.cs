/*
 * One entry in a search result list: a display name, a location and a comment, the object the
 * result refers to, and an optional command. Every member is virtual and settable. OnClick is the
 * only behavior; it runs the command with this item as its argument.
 */
using System;
using System.Windows.Forms;
using Vallera.DalmeRio.Command;

namespace Vallera.DalmeRio
{
    /// <summary>
    /// 搜尋結果
    /// </summary>
    public class SearchResultItem
    {
        private string _name = "";
        private string _location = "";
        private string _comment = "";
        private ICommand _action;
        /// <summary>
        /// The object the result points at; this class only stores it.
        /// </summary>
        private object _target;


        /// <summary>
        /// 顯示名稱,目前放置在圖形物件的PropertyName屬性中
        /// </summary>
        /// <remarks>
        /// 此項目為這個項目顯示的名稱
        /// </remarks>
        public virtual string Name
        {
            get
            {
                return _name;
            }
            // Setters replace the values given to the constructor, and nothing else reacts to the
            // change.
            set
            {
                _name = value;
            }
        }
        /// <summary>
        /// 見SearchResult中的說明
        /// </summary>
        public virtual string Location
        {
            get
            {
                return _location;
            }
            set
            {
                _location = value;
            }
        }
        /// <summary>
        /// 見SearchResult中的說明
        /// </summary>
        public virtual string Comment
        {
            get
            {
                return _comment;
            }
            set
            {
                _comment = value;
            }
        }
        /// <summary>
        /// 目前的目的物件
        /// </summary>
        public virtual object Target 
        {
            get
            {
                return _target;
             }
            set
            {
               _target =value;
            }
        }
        /// <summary>
        /// 此項目的觸發動作
        /// </summary>
        public virtual ICommand Action
        {
            get
            {
                return _action;
            }
            set
            {
                _action = value;
            }
        }


        /// <summary>
        /// 建構子，導入顯示名稱、來源、評論
        /// </summary>
        /// <param name="name">顯示名稱</param>
        /// <param name="location">來源</param>
        /// <param name="comment">評論</param>
        public SearchResultItem(object target,string name, string location, string comment)
        {
            // This constructor leaves the action null, so OnClick does nothing until Action is
            // set.
            _name = name;
            _location = location;
            _comment = comment;
            _target = target;
        }
        /// <summary>
        /// The overload to use when clicking the result should run a command.
        /// </summary>
        public SearchResultItem(object target,string name, string location, string comment,ICommand action)
        {
            _target = target;
            _name = name;
            _location = location;
            _comment = comment;
            _action = action;
        }
        /// <summary>
        /// 按下動作之後的動作(===搜尋結果按下URI)
        /// </summary>
        public virtual void OnClick()
        {
            //目前System.Drawing.Design.UITypeEditor類型無法回傳值
            //用這個來區分
            if (_action != null)
            {
                // The command receives the whole item, so it can read Target, Name, Location and
                // Comment.
                _action.Run(this);
            }
        }

       
    }
}
