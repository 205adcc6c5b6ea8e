/*
 * A function with ID 28 that refers to a recipe table, given either as a fixed table number or as
 * a variable, plus a record variable. It is saved to the project with SaveToStream/LoadFromStream
 * and compiled to or from binary with Compiler/Uncompiler. DataChecked validates it, and
 * EnumerateTag and Search report it. Compiler, Uncompiler, EnumerateTag and Search each branch on
 * TableType the same way: only the Variable mode involves TableVarID.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Collections;

using Vallera.DalmeRio;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Functions;

namespace Vallera.DalmeRio.Functions
{

    public class RecipeFirstRecFunction : FunctionBase
    {

        public Prop_RecipeDataSource PropRecipeDataSource;

        public RecipeFirstRecFunction()
        {
            // 開始設定屬性

            PropRecipeDataSource = new Prop_RecipeDataSource();
            PropRecipeDataSource.RecordType = (int)Prop_RecipeDataSource.DefinedTable.Variable;
        }

        public override int ID
        {
            get
            {
              return 28;
            }
        }

        /// <summary>
        /// Copies the data source through its own AssignTo, then the base fields. Clone relies on
        /// this.
        /// </summary>
        protected override void AssignTo(FunctionBase obj)
        {
            RecipeFirstRecFunction function = (RecipeFirstRecFunction)obj;
            // 開始將屬性各自拷貝到目的物件去
            PropRecipeDataSource.AssignTo(function.PropRecipeDataSource);
            base.AssignTo(obj);
        }

        public override FunctionBase Clone()
        {
            RecipeFirstRecFunction function = new RecipeFirstRecFunction();
            AssignTo(function);
            return function;

        }

        /// <summary>
        /// Project and PropFunction are assigned before RedrawAllContent and UpdateData so the
        /// panel can read them.
        /// </summary>
        public override Control GetPropertyPanel(IProject project)
        {
            RecipeFirstRecPanel panel = new RecipeFirstRecPanel();
            panel.Project = project;
            panel.PropFunction = this;
            panel.RedrawAllContent();
            panel.UpdateData();
            return panel;
        }

        public override void SaveToStream(PersistentWriter writer, PersistentArgs args)
        {
            // 寫入版本編號
            writer.Write(DfnFunction.Project_Infinity);

            // 開始儲存屬性到 Stream 去
            PropRecipeDataSource.SaveToStream(writer, args);

        }

        public override void LoadFromStream(PersistentReader reader, PersistentArgs args)
        {
            // 準備讀取 Stream
            int version = reader.ReadInt32();
             
            // Streams older than Project_Infinity have an extra boolean before the data source. It
            // is read and discarded to stay aligned.
            if (version < DfnFunction.Project_Infinity)
            {
                reader.ReadBoolean();
            }

            // 開始讀取屬性的內容

            // 指定資料來自查詢表格
            PropRecipeDataSource.LoadFromStream(reader, args);

        }

        /// <summary>
        /// Layout is uint 1000, int TableType, then a uint table number for Constant or a variable
        /// ID otherwise, then the record variable ID.
        /// </summary>
        public override void Compiler(IProject project, System.Data.DataSet resData, Stream stream)
        {
            CompileWriter writer = new CompileWriter(stream);

            // Write version number
            writer.Write((uint)1000);

            // 屬性資料儲存在檔案去
            writer.Write(PropRecipeDataSource.TableType);	// Prop_RecipeDataSource.DefinedTable.Constant or Prop_RecipeDataSource.DefinedTable.Variable

            if (PropRecipeDataSource.TableType == (int)Prop_RecipeDataSource.DefinedTable.Constant)
            {
                writer.Write((uint)PropRecipeDataSource.TableID);
            }
            else
            {
                writer.WriteVarID(PropRecipeDataSource.TableVarID, resData);
            }

            writer.WriteVarID(PropRecipeDataSource.RecordVarID, resData);

        }

        /// <summary>
        /// The caller's version argument is replaced by the version stored in the stream. Fields
        /// are read back in the order Compiler wrote them.
        /// </summary>
        public override void Uncompiler(int version, System.Data.DataSet resData, System.IO.Stream stream)
        {
            CompileReader reader = new CompileReader(stream);
            // Read version number
            version = (int)reader.ReadUInt32();

            // 屬性資料儲存在檔案去
            this.PropRecipeDataSource.TableType = reader.ReadInt32();	// Prop_RecipeDataSource.DefinedTable.Constant or Prop_RecipeDataSource.DefinedTable.Variable

            if (this.PropRecipeDataSource.TableType == (int)Prop_RecipeDataSource.DefinedTable.Constant)
            {
                this.PropRecipeDataSource.TableID = (int)reader.ReadUInt32();
            }
            else
            {
                this.PropRecipeDataSource.TableVarID = reader.ReadVarID(resData);
            }


            this.PropRecipeDataSource.RecordVarID = reader.ReadVarID(resData);
        }

        /// <summary>
        /// Messages come from a resource set named by the base name plus the current UI language.
        /// The table variable is checked only in Variable mode, while the record variable is always
        /// checked. A missing variable or a Float one adds a message and makes the result false.
        /// Every failure is collected, not just the first.
        /// </summary>
        public override bool DataChecked(IProject project, ArrayList outputMessage)
        {
            bool result = true;

            string namefunction = "Vallera.DalmeRio.Project.Functions.RecipeAdd.";

            string UiLanguage = ServiceManager.WorkbenchService.UiLanguage;

            VariableManager VarM = (VariableManager)project.GetManager("VariableManager");
            System.Resources.ResourceManager rm = new System.Resources.ResourceManager(namefunction + UiLanguage, this.GetType().Assembly);

            Variable var;

            if (this.PropRecipeDataSource.TableType == (int)Prop_RecipeDataSource.DefinedTable.Variable)
            {
                var = VarM.GetVariable(this.PropRecipeDataSource.TableVarID);

                if (var == null)
                {
                    string for1 = "[" + this.Caption + "]" + rm.GetString("Msg0");
                    outputMessage.Add(for1);
                    result = false;
                }
                else
                {
                    if (var.Type == (int)DataTypes.Float)
                    {
                        string for1 = "[" + this.Caption + "]" + String.Format(rm.GetString("Msg1"), (DataTypes)var.Type);
                        outputMessage.Add(for1);
                        result = false;
                    }
                }

            }

            var = VarM.GetVariable(this.PropRecipeDataSource.RecordVarID);

            if (var == null)
            {
                string for1 = "[" + this.Caption + "]" + rm.GetString("Msg2");
                outputMessage.Add(for1);
                result = false;
            }
            else
            {
                if (var.Type == (int)DataTypes.Float)
                {
                    string for1 = "[" + this.Caption + "]" + String.Format(rm.GetString("Msg3"), (DataTypes)var.Type);
                    outputMessage.Add(for1);
                    result = false;
                }
            }

            return result;

        }

        
        /// <summary>
        /// Reports the table variable only when the table comes from a variable; the record
        /// variable is always reported.
        /// </summary>
        public override void EnumerateTag(EnumerateTagType type, ArrayList output)
        {

            base.EnumerateTag(type, output);

            if (this.PropRecipeDataSource.TableType == (int)Prop_RecipeDataSource.DefinedTable.Variable)
            {
                output.Add(PropRecipeDataSource.TableVarID);
            }

            output.Add(PropRecipeDataSource.RecordVarID);
        }

        /// <summary>
        /// Only variable searches are matched. A hit on the table variable (in Variable mode) and a
        /// hit on the record variable each add their own result.
        /// </summary>
        public override void Search(SearchArgument e, System.Resources.ResourceManager rm, ArrayList outputList)
        {
            base.Search(e, rm, outputList);

            if (e.Type != SearchType.Variable) return;

            if ((this.PropRecipeDataSource.TableType == (int)Prop_RecipeDataSource.DefinedTable.Variable) && (e.Value == PropRecipeDataSource.TableVarID.ToString()))
            {
                outputList.Add(new SearchResultItem(null, "", "", rm.GetString("12-1")));
            }

            if (e.Value == PropRecipeDataSource.RecordVarID.ToString())
            {
                outputList.Add(new SearchResultItem(null, "", "", rm.GetString("12-2")));
            }



        }
      
    }

}
