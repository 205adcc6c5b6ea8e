/*
 * A function-button action with code Recipe_Prior that works on a recipe table and a record-index
 * variable, both held in PropRecipeDataSource. The table is chosen either by a constant ID or by a
 * variable. Its tooltip describes writing the index of the recipe's first record into that
 * variable. Compiler and Uncompiler handle the runtime form, while OnSaveToStream and
 * OnLoadFromStream handle the design-time form; each pair must keep the same field order.
 * DataChecked, Search and EnumerateTag consult the table variable only when TableType is 1, but
 * always consult the record variable.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using DevExpress.Utils;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Property;

namespace Vallera.DalmeRio.Component.Buttons
{
	/// <summary>
	/// 配方資料設定上一筆
	/// </summary>
	public sealed class FunRecipePriorRec : AbstractFunction
	{
		/// <summary>
		/// 動作編號
		/// </summary>
		public override Functions FunctionCode
		{
			get
			{ 
				return Functions.Recipe_Prior;
			}
		}

        /// <summary>
        /// TableType 0 selects the constant TableID. Any other value makes Compiler and Uncompiler
        /// use TableVarID, while the validation, search and tag listing below test for exactly 1.
        /// </summary>
        public Prop_RecipeDataSource PropRecipeDataSource = new Prop_RecipeDataSource();
		/// <summary>
		/// 建構子
		/// </summary>
		public FunRecipePriorRec(SF_FunctionButton source) : base(source)
		{
            PropRecipeDataSource.RecordType = 1;
		}

		#region 屬性面板

		/// <summary>
		/// 取得屬性面板
		/// </summary>
		public override Control GetPropertyPanel()
		{

			// Returns a new panel on each call; it is not bound to this object here.
			return new FunRecipePriorRecPanel();
		}
		#endregion
		#region 編譯
		/// <summary>
		/// 動作代碼編譯
		/// </summary>
		/// <param name="c">編譯來源</param>
		/// <param name="resData">要求編譯取資料</param>
		/// <param name="stream">編譯輸出資料流</param>
		public override void Compiler(BaseComponent c,System.Data.DataSet resData, System.IO.Stream stream)
		{
			
			
			// Base data comes first, then this action's fields, and Uncompiler reads them back in
			// this exact order.
			base.Compiler(c,resData,stream);

			CompileWriter writer = new CompileWriter(stream);

			// Layout after the base data: ActionFlag as Int32 (1 or 0), then TableType, then
			// either TableID as Int32 when TableType is 0 or the table variable's ID otherwise,
			// and last the record variable's ID. Example: ActionFlag true, TableType 0 and TableID
			// 3 write 1, 0, 3 and then the record ID.
			writer.Write(Convert.ToInt32(ActionFlag)); 
			writer.Write(PropRecipeDataSource.TableType);
            if (PropRecipeDataSource.TableType == 0)
                writer.Write(Convert.ToInt32(PropRecipeDataSource.TableID));
            else
                writer.WriteVarID(PropRecipeDataSource.TableVarID, resData);

            writer.WriteVarID(PropRecipeDataSource.RecordVarID, resData);
		}

		/// <summary>
		/// 解譯動作層，設定每個欄位的值
		/// </summary>
		/// <param name="version">版本代碼</param>
		public override void Uncompiler(int version, BaseComponent c,System.Data.DataSet ds, System.IO.Stream stream)
		{
			base.Uncompiler(version,c,ds,stream);

			CompileReader reader = new CompileReader(stream);

			ActionFlag = Convert.ToBoolean(reader.ReadInt32());
            PropRecipeDataSource.TableType = reader.ReadInt32();
            // Mirrors the branch in Compiler, so only one of TableID and TableVarID is read and
            // the other keeps its previous value.
            if (PropRecipeDataSource.TableType == 0)
                PropRecipeDataSource.TableID = reader.ReadInt32();
            else
                PropRecipeDataSource.TableVarID = reader.ReadVarID(ds);
            PropRecipeDataSource.RecordVarID = reader.ReadVarID(ds);
		}
		#endregion	
		#region 載入設計時狀態
		/// <summary>
		/// 讀取物件狀態
		/// </summary>
		/// <param name="reader">存取串流</param>
		/// <param name="args">其他參數</param>
		public override void OnLoadFromStream(PersistentReader reader, PersistentArgs args)
		{
			// Discards the Int32 that OnSaveToStream writes as 2000; the value is not checked.
			reader.ReadInt32();
			ActionFlag = reader.ReadBoolean();
            PropRecipeDataSource.LoadFromStream(reader, args);
		}

        /// <summary>
        /// 儲存物件狀態
        /// </summary>
        /// <param name="writer">存取串流</param>
        /// <param name="args">其他參數</param>
        public override void OnSaveToStream(PersistentWriter writer, PersistentArgs args)
		{
			// The order must match OnLoadFromStream: the Int32 2000, then ActionFlag, then the
			// data source's own stored fields.
			writer.Write(2000);
			writer.Write(ActionFlag);
            PropRecipeDataSource.SaveToStream(writer, args);
		}


		#endregion
		#region ToolTip資訊
		/// <summary>
		/// 取得ToolTip資訊
		/// </summary>
		public override DevExpress.Utils.ToolTipControllerShowEventArgs CreateShowArgs(ToolTipController control)
		{
			DevExpress.Utils.ToolTipControllerShowEventArgs args = control.CreateShowArgs();

			args.IconType = DevExpress.Utils.ToolTipIconType.Hand;
			args.ImageIndex = -1;
			args.IconSize = DevExpress.Utils.ToolTipIconSize.Large;
			args.Title	  = "配方控制-移至最前筆";
			args.ToolTip  = "將配方第一筆記錄的索引值寫入記錄索引變量。";
			return args;
		}
		#endregion
        #region 資料驗證
        /// <summary>
        /// 資料驗證
        /// </summary>
        /// <returns>true：驗證通過；false：驗證失敗</returns>
        public override bool DataChecked(IProject project)
        {
            
            // Starts true and any failed check clears it. Checks keep running after a failure, so
            // every problem is posted to the output pad in a single pass.
            bool fRet = true;
            IPropertyService prop = (IPropertyService)ServiceManager.GetService("PropertyService");
            WorkbenchService wbs = (WorkbenchService)ServiceManager.GetService("WorkbenchService");
            Vallera.DalmeRio.UI.IOutputPad outputPad = (Vallera.DalmeRio.UI.IOutputPad)wbs.PadViewManager.FindViewByID("OutputPad");
            VariableManager varMgr = (VariableManager)project.GetManager("VariableManager");
            string uiLanguage = ServiceManager.WorkbenchService.UiLanguage;
            // The message texts come from a resource set chosen by the current UI language.
            System.Resources.ResourceManager rm = new System.Resources.ResourceManager("Vallera.DalmeRio.Component.SF_FunctionButton.Resource.Checked_" + uiLanguage, GetType().Assembly);

            Variable var;
            // The table variable is validated only when the table is bound by a variable; it must
            // exist and must not be a String.
            if (PropRecipeDataSource.TableType == 1)
            { 
                var = varMgr.GetVariable(PropRecipeDataSource.TableVarID);
                if (var == null)
                {
                    string strMsg = string.Format(rm.GetString("Msg27"), this.Button.Name);
                    outputPad.Message(new ComponentErrorMessage(strMsg, project, Button.GetScreen(), Button));
                    fRet = false;
                }
                else
                {
                    if (var.Type == (int)DataTypes.String)
                    {
                        string strMsg = string.Format(rm.GetString("Msg28"), this.Button.Name, ((DataTypes)var.Type).ToString());
                        outputPad.Message(new ComponentErrorMessage(strMsg, project, Button.GetScreen(), Button));
                        fRet = false;
                    }
                }
            }
            // The record-index variable is always required and follows the same existence and
            // non-String rules.
            var = varMgr.GetVariable(PropRecipeDataSource.RecordVarID);
            if (var == null)
            {
                string strMsg = string.Format(rm.GetString("Msg29"), this.Button.Name);
                outputPad.Message(new ComponentErrorMessage(strMsg, project, Button.GetScreen(), Button));
                fRet = false;
            }
            else
            {
                if (var.Type == (int)DataTypes.String)
                {
                    string strMsg = string.Format(rm.GetString("Msg30"), this.Button.Name, ((DataTypes)var.Type).ToString());
                    outputPad.Message(new ComponentErrorMessage(strMsg, project, Button.GetScreen(), Button));
                    fRet = false;
                }
            }
            return fRet;
        }
        #endregion
        #region 搜尋物件
        /// <summary>
        /// 搜尋符合條件的物件
        /// </summary>
        public override void Search(SearchArgument e, System.Resources.ResourceManager rm, System.Collections.ArrayList outputList)
        {
            base.Search(e, rm, outputList);
            // Only variable searches apply, and e.Value is compared with the ID's string form.
            // Both checks can match, which adds two results.
            if (e.Type != SearchType.Variable)
                return;
            if (PropRecipeDataSource.TableType == 1 && e.Value == PropRecipeDataSource.TableVarID.ToString())
            {
                outputList.Add(new SearchResultItem(this.Button, this.Button.Name, "", rm.GetString("12-1")));
            }
            if (e.Value == PropRecipeDataSource.RecordVarID.ToString())
            {
                outputList.Add(new SearchResultItem(this.Button, this.Button.Name, "", rm.GetString("12-2")));
            }
        }
        #endregion
        #region 列舉標籤
        /// <summary>
        /// 列舉標籤
        /// </summary>
        public override void EnumerateTag(EnumerateTagType type, System.Collections.ArrayList output)
        {
            base.EnumerateTag(type, output);
            // The table variable is listed only when TableType selects it, so an unused TableVarID
            // is not reported as a reference; the record variable is always listed.
            if (PropRecipeDataSource.TableType == 1)
                output.Add(PropRecipeDataSource.TableVarID);
            output.Add(PropRecipeDataSource.RecordVarID);
        }
        #endregion
    }
}
