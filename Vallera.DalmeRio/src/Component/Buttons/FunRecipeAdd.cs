/*
 * Implements a button function that adds a recipe record. It is configured by a recipe data source
 * that names the target table either by a fixed ID or by a variable, and that also names a record
 * variable. The settings travel through two serialization paths: Compiler and Uncompiler handle
 * the binary runtime form, while OnSaveToStream and OnLoadFromStream handle the project file. Each
 * pair must keep the same field order. DataChecked, Search and EnumerateTag all read the same
 * table and record variable IDs for validation, variable search and tag listing, and
 * GetPropertyPanel supplies the editing UI.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.Utils;


using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Property;

namespace Vallera.DalmeRio.Component.Buttons
{
    # region 新增配方記錄

    /// <summary>
    /// 新增配方記錄。
    /// </summary>
    public sealed class FunRecipeAdd : AbstractFunction
    {
        public override Functions FunctionCode
        {
            get{return Vallera.DalmeRio.Component.Functions.Recipe_Add;}
        }

        #region 屬性

        # region 屬性

        public Prop_RecipeDataSource PropRecipeDataSource = new Prop_RecipeDataSource();

        #endregion

        # endregion


        #region 建構函式
        
        public FunRecipeAdd(SF_FunctionButton source):base(source)
        {
            // RecordType is preset to 1 for every new instance; this class does not read it again.
            this.PropRecipeDataSource.RecordType = 1;
        }

        #endregion

        #region 跳出功能的編輯頁面

        public override Control GetPropertyPanel()
        {
            // Returns a new panel on every call; this method does not attach the function to it.
            return new FunRecipeAddPanel();
        }

        #endregion

        #region 編譯與還原

        /// <summary>
        /// 將功能編成2進位的串流。
        /// </summary>
        public override void Compiler(BaseComponent c, DataSet resData, System.IO.Stream stream)
        {
            //抓出父類別的compile
            base.Compiler(c, resData, stream);
            CompileWriter cw = new CompileWriter(stream);
            // The boolean flag is written as a 32-bit integer (1 or 0), and Uncompiler turns it
            // back with Convert.ToBoolean.
            cw.Write(Convert.ToInt32(this.ActionFlag));
            cw.Write(this.PropRecipeDataSource.TableType);

            // TableType 0 selects a fixed table ID written as Int32, and any other value writes
            // the table variable ID instead. The reader must therefore branch on the TableType it
            // has just read.
            if (this.PropRecipeDataSource.TableType == 0)
            {
                cw.Write(Convert.ToInt32(this.PropRecipeDataSource.TableID));
            }
            else
            {
                cw.WriteVarID(this.PropRecipeDataSource.TableVarID, resData);
            }
            // The record variable ID is written last in both branches, and Uncompiler reads it
            // from the same position.
            cw.WriteVarID(this.PropRecipeDataSource.RecordVarID, resData);
        }

        /// <summary>
        /// 將2進位串流還原成功能。
        /// </summary>
        public override void Uncompiler(int version, BaseComponent c, DataSet ds, System.IO.Stream stream)
        {
            //抓出父類別的compile 機會在此段還原
            base.Uncompiler(version, c, ds, stream);
            CompileReader cr = new CompileReader(stream);

            this.ActionFlag = Convert.ToBoolean(cr.ReadInt32());
            
            // Streams below version 1005 hold only the flag after the base data. In that case the
            // data source keeps the values it already had.
            if (version >= 1005)
            {
                this.PropRecipeDataSource.TableType = cr.ReadInt32();
                if (this.PropRecipeDataSource.TableType == 0)
                {
                    this.PropRecipeDataSource.TableID = cr.ReadInt32();
                }
                else
                {
                    this.PropRecipeDataSource.TableVarID = cr.ReadVarID(ds);
                }
                this.PropRecipeDataSource.RecordVarID = cr.ReadVarID(ds);
            }
        }

        #endregion

        #region 模型檔

        #region 讀取模型檔

        public override void OnLoadFromStream(PersistentReader reader, PersistentArgs args)
        {
            BinaryReader br = (BinaryReader)reader;

            // Consumes the version number written by OnSaveToStream so that the flag and the data
            // source are read from the right position.
            int version = br.ReadInt32();
            this.ActionFlag = br.ReadBoolean();

            this.PropRecipeDataSource.LoadFromStream(reader, args);
        }
        #endregion

        #region 存檔
        public override void OnSaveToStream(PersistentWriter writer, PersistentArgs args)
        {
            // Writes the version number 2000, then the flag, then the data source's own fields.
            // OnLoadFromStream reads them back in exactly this order.
            BinaryWriter bw = (BinaryWriter)writer;

            //寫入版本號
            bw.Write(2000);
            bw.Write(this.ActionFlag);

            this.PropRecipeDataSource.SaveToStream(writer, args);
        }
        #endregion

        #endregion
         
        #region 滑鼠移到 swButton 的 ToolTip 設定

        public override ToolTipControllerShowEventArgs CreateShowArgs(ToolTipController control)
        {
            ToolTipControllerShowEventArgs data_tooltip = control.CreateShowArgs();
            data_tooltip.IconType = ToolTipIconType.Information;
            data_tooltip.ImageIndex = -1;
            data_tooltip.IconSize = ToolTipIconSize.Large;
            data_tooltip.Title = "新增配方記錄";
            data_tooltip.ToolTip = "新增配方記錄後，會將新增的索引值寫入元素索引變量。";
            return data_tooltip;
        }

        #endregion

        #region 資料檢驗

        /// <summary>
        /// 每個功能應負責檢查自己的資料的正確性。例如是否有指定參數、工程檔中應存在指定的變數。
        /// </summary>
        public override Boolean DataChecked(IProject project)
        {
            // Starts true and is only ever cleared, so every check runs and posts its own message
            // before the combined result is returned.
            Boolean is_passed = true;

            IPropertyService ps = (IPropertyService)ServiceManager.GetService("PropertyService");
            WorkbenchService ws = (WorkbenchService)ServiceManager.GetService("WorkbenchService");
            IOutputPad op = (IOutputPad)ws.PadViewManager.FindViewByID("OutputPad");
            VariableManager vm = (VariableManager)project.GetManager("VariableManager");

            String uiLangua = ServiceManager.WorkbenchService.UiLanguage;
            System.Resources.ResourceManager rm = new System.Resources.ResourceManager("Vallera.DalmeRio.Component.SF_FunctionButton.Resource.Checked_" + uiLangua, this.GetType().Assembly);

            Variable var = null;

            //檢查TableVarID 與 TableID是否存在
            if (this.PropRecipeDataSource.TableType == 1)
            {
                //依據 TableType 去檢查ID
                var = vm.GetVariable(this.PropRecipeDataSource.TableVarID);

                // A table variable that the project's variable manager cannot find is reported
                // with the button name and fails the check.
                if (var == null)
                {
                    String str = String.Format(rm.GetString("Msg27"), this.Button.Name);
                    op.Message(new ComponentErrorMessage(str, project, this.Button.GetScreen(), this.Button));
                    is_passed = false;
                }
                else
                {
                    //如果值是陣列時則錯誤
                    if (var.Type == (int)DataTypes.Array)
                    {
                        // Array variables are rejected as the table variable. The message includes
                        // the type name, taken from the DataTypes enum.
                        String str = String.Format(rm.GetString("Msg28"), this.Button.Name, ((DataTypes)var.Type).ToString());
                        op.Message(new ComponentErrorMessage(str, project, this.Button.GetScreen(), this.Button));
                        is_passed = false;
                    }
                }
            }

            //檢查RecordVarID 與 RecordID是否存在
            //依據 RecordType 去檢查ID
            var = vm.GetVariable(this.PropRecipeDataSource.RecordVarID);

            // The record variable is checked whatever the TableType is, so a record variable that
            // is not found always fails with its own message.
            if (var == null)
            {
                String str = String.Format(rm.GetString("Msg29"), this.Button.Name);
                op.Message(new ComponentErrorMessage(str, project, this.Button.GetScreen(), this.Button));
                is_passed = false;
            }
            else
            {
                //如果值是陣列時則錯誤
                if (var.Type == (int)DataTypes.Array)
                {
                    String str = String.Format(rm.GetString("Msg30"), this.Button.Name, ((DataTypes)var.Type).ToString());
                    op.Message(new ComponentErrorMessage(str, project, this.Button.GetScreen(), this.Button));
                    is_passed = false;
                }
            }

            return is_passed;
        }

        #endregion

        #region 全域搜尋

        public override void Search(SearchArgument e, System.Resources.ResourceManager rm, System.Collections.ArrayList outputList)
        {
            base.Search(e, rm, outputList);


            // Only variable searches are handled here; other search types get just the results
            // from the base implementation above.
            if (e.Type != SearchType.Variable)
                return;
            //檢查TableVarID 與 TableID是否存在

            if (this.PropRecipeDataSource.TableType == 1)
            {
                // Matching compares the search text with the ID's ToString() form. A variable used
                // as both table and record variable produces two result items.
                if (e.Value == this.PropRecipeDataSource.TableVarID.ToString())
                {
                    outputList.Add(new SearchResultItem(this.Button, this.Button.Name, "", rm.GetString("12-1")));
                }
            }


            if (e.Value == this.PropRecipeDataSource.RecordVarID.ToString())
            {
                outputList.Add(new SearchResultItem(this.Button, this.Button.Name, "", rm.GetString("12-2")));
            }

        }

        #endregion

        #region EnumerateTag

        public override void EnumerateTag(EnumerateTagType type, ArrayList output)
        {
            base.EnumerateTag(type, output);

            if (this.PropRecipeDataSource.TableType == 1)
            {
                // The table variable is listed only when TableType is 1, as in DataChecked and
                // Search. The record variable is always listed.
                output.Add(this.PropRecipeDataSource.TableVarID);
            }
            output.Add(this.PropRecipeDataSource.RecordVarID);
        }
        #endregion
    }
    #endregion

}
