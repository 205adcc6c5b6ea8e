/*
 * Implements a function-button action that points at a recipe table and a record-index variable
 * and carries an on/off flag. Compiler writes these settings into a compiled stream and Uncompiler
 * reads them back in the same order. OnSaveToStream and OnLoadFromStream keep them in project
 * files. DataChecked, Search and EnumerateTag all read the same PropRecipeDataSource, so changing
 * its layout affects every path.
 */
using System;
using System.IO;
using System.Data;
using System.Collections;
using System.Resources;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Property;
using DevExpress.Utils;
using System.Windows.Forms;

namespace Vallera.DalmeRio.Component.Buttons
{
    /// <summary>
    /// 功能–配方控制-移至最前筆
    /// </summary>
    public sealed class FunRecipeNextRec : AbstractFunction
    {
        /// <summary>
        /// Fixed code that identifies this action type; it does not depend on any setting.
        /// </summary>
        public override Functions FunctionCode
        {
            get
            {
                return Vallera.DalmeRio.Component.Functions.Recipe_Next;
            }
        }

        /// <summary>
        /// Holds the table source (a constant table ID or a table variable) and the record variable
        /// ID that every method below reads or writes.
        /// </summary>
        public Prop_RecipeDataSource PropRecipeDataSource = new Vallera.DalmeRio.Property.Prop_RecipeDataSource();

        public FunRecipeNextRec(SF_FunctionButton source): base(source)
        {
            // The record side is always treated as a variable: Compiler and Uncompiler write and
            // read RecordVarID without checking a type.
            PropRecipeDataSource.RecordType = (int)DataSourceType.Variable; 
        }

        public override Control GetPropertyPanel()
        {
            return new FunRecipeNextRecPanel();
        }


        /// <summary>
        /// Compiled layout after the base data is: int flag (0 or 1), int TableType, then an int
        /// TableID or a variable ID, then the record variable ID.
        /// </summary>
        public override void Compiler(BaseComponent c, DataSet resData, Stream stream)
        {
            base.Compiler(c, resData, stream);

            CompileWriter w = new CompileWriter(stream);
            // Convert.ToInt32(true) gives 1; Uncompiler turns it back with Convert.ToBoolean, so
            // any nonzero value reads as true.
            w.Write(Convert.ToInt32(ActionFlag));//FILP行為 

            //table
            w.Write(PropRecipeDataSource.TableType);
            // The TableType written just above picks the branch on reading, so this branch must
            // stay mirrored in Uncompiler.
            if (PropRecipeDataSource.TableType == (int)DataSourceType.Constant)
                w.Write(Convert.ToInt32(PropRecipeDataSource.TableID));
            else
                w.WriteVarID(PropRecipeDataSource.TableVarID, resData);

            //record
            w.WriteVarID(PropRecipeDataSource.RecordVarID, resData);

        }

        /// <summary>
        /// Must consume fields in exactly the order Compiler writes them, or every later field
        /// shifts.
        /// </summary>
        public override void Uncompiler(int version, BaseComponent c, DataSet ds, Stream stream)
        {
            base.Uncompiler(version, c, ds, stream);

            CompileReader reader = new CompileReader(stream);
            ActionFlag = Convert.ToBoolean(reader.ReadInt32());//FILP行為 

            //table
            PropRecipeDataSource.TableType = reader.ReadInt32();
            // Constant: a plain int ID follows; otherwise a variable ID resolved against ds.
            if (PropRecipeDataSource.TableType == (int)DataSourceType.Constant)
            {
                // only one Tabel
                PropRecipeDataSource.TableID = reader.ReadInt32();
            }
            else
            {
                PropRecipeDataSource.TableVarID = reader.ReadVarID(ds);
            }

            //record
            PropRecipeDataSource.RecordVarID = reader.ReadVarID(ds);

        }

        /// <summary>
        /// Reads the int written first by OnSaveToStream, then the flag, then the data source,
        /// matching the save order.
        /// </summary>
        public override void OnLoadFromStream(PersistentReader reader, PersistentArgs args)
        {
            int ver = reader.ReadInt32();
            ActionFlag = reader.ReadBoolean();
            PropRecipeDataSource.LoadFromStream(reader, args);
        }

        public override void OnSaveToStream(PersistentWriter writer, PersistentArgs args)
        {
            // Writes the format number 2000 ahead of the flag; loading reads it as an int before
            // the boolean.
            writer.Write(2000);
            writer.Write(ActionFlag);
            PropRecipeDataSource.SaveToStream(writer, args);
        }

        /// <summary>
        /// Tooltip shows a small hand icon with no image (index -1) and a fixed title and text.
        /// </summary>
        public override ToolTipControllerShowEventArgs CreateShowArgs(ToolTipController control)
        {
            // Create tooltip's EventArgs
            ToolTipControllerShowEventArgs args = control.CreateShowArgs();
            args.IconType = ToolTipIconType.Hand;
            args.ImageIndex = -1;
            args.IconSize = ToolTipIconSize.Small;
            args.Title = "配方控制-移至最前筆";
            args.ToolTip = "將配方第一筆記錄的索引值寫入記錄索引變量。";

            return args;
        }

        /// -----------------------------------------------------------------------------
        /// <summary>偵錯功能結點, 檢查成員參數資料和參考變數的有效性。</summary>
        /// <remarks>進行建立專案或產生執行檔時會對每個功能結點作資料檢查。</remarks>
        /// -----------------------------------------------------------------------------
        public override bool DataChecked(IProject project)
        {
            // Checks do not stop at the first problem: each failure posts its own message and
            // clears bRtn, so table and record errors both get reported.
            bool bRtn = true;

            IPropertyService ps = (IPropertyService)ServiceManager.GetService("PropertyService");
            WorkbenchService ws = (WorkbenchService)ServiceManager.GetService("WorkbenchService");
            IOutputPad outWin = (IOutputPad)ws.PadViewManager.FindViewByID("OutputPad");

            VariableManager vmgr = (VariableManager)project.GetManager("VariableManager");

            string uil = ServiceManager.WorkbenchService.UiLanguage;
            // Resource set name depends on the UI language: "Checked_" followed by the language
            // string.
            ResourceManager rm = new ResourceManager("Vallera.DalmeRio.Component.SF_FunctionButton.Resource.Checked_" + uil, this.GetType().Assembly);

            Variable var;


            //table
            if (PropRecipeDataSource.TableType == (int)DataSourceType.Variable)
            {
                // Only a variable table source is validated; a constant TableID passes without
                // checks.
                var = vmgr.GetVariable(PropRecipeDataSource.TableVarID);
                if (var == null)
                {
                    string message = string.Format(rm.GetString("Msg27"), Button.Name);
                    outWin.Message(new ComponentErrorMessage(message, project, Button.GetScreen(), Button));
                    bRtn = false;
                }
                else
                {
                    // A string variable is rejected, and Msg28 receives the button name and the
                    // type name, e.g. "String".
                    if (var.Type == (int)DataTypes.String)//無法寫入 string
                    {
                        string message = string.Format(rm.GetString("Msg28"), Button.Name, ((DataTypes)var.Type).ToString());
                        outWin.Message(new ComponentErrorMessage(message, project, Button.GetScreen(), Button));
                        bRtn = false;
                    }
                }
            }


            //record
            var = vmgr.GetVariable(PropRecipeDataSource.RecordVarID);
            // The record variable is always checked: missing gives Msg29, string type gives Msg30.
            if (var == null)
            {
                string message = string.Format(rm.GetString("Msg29"), Button.Name);
                outWin.Message(new ComponentErrorMessage(message, project, Button.GetScreen(), Button));
                bRtn = false;
            }
            else
            {
                if (var.Type == (int)DataTypes.String)//無法寫入 string
                {
                    string message = string.Format(rm.GetString("Msg30"), Button.Name, ((DataTypes)var.Type).ToString());
                    outWin.Message(new ComponentErrorMessage(message, project, Button.GetScreen(), Button));
                    bRtn = false;
                }
            }


            // True only if none of the checks above failed.
            return bRtn;
        }

        // 搜尋指定的目標
        public override void Search(SearchArgument e, ResourceManager rm, ArrayList outputList)
        {
            base.Search(e, rm, outputList);							 
			
            // Only variable searches can match; e.Value is compared with the ID's string form.
            if (e.Type != SearchType.Variable) 
                return;

            // The table variable is matched only when the table comes from a variable; if one
            // variable is used for both table and record, two results are added.
            if (PropRecipeDataSource.TableType == (int)DataSourceType.Variable)
                if(e.Value == PropRecipeDataSource.TableVarID.ToString())
                    outputList.Add(new SearchResultItem(Button, Button.Name, "", rm.GetString("12-1")));

            if (e.Value == PropRecipeDataSource.RecordVarID.ToString())
                outputList.Add(new SearchResultItem(Button, Button.Name, "", rm.GetString("12-2")));
             

        }
		
		/// <summary>
		/// Adds referenced variable IDs after the base entries; the type argument does not filter
		/// anything here.
		/// </summary>
		public override void EnumerateTag(EnumerateTagType type, ArrayList output)
        {
            base.EnumerateTag(type, output);

            if(PropRecipeDataSource.TableType == (int)DataSourceType.Variable)
                output.Add(PropRecipeDataSource.TableVarID);

            // The record variable is added whatever the table source is.
            output.Add(PropRecipeDataSource.RecordVarID);
        }
		
		
    }
}
