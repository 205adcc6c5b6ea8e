/*
 * Validates a recipe text box and reports each problem as a component error in the output pad,
 * returning false if any check fails. Checked stores the project and component in fields and loads
 * localized messages for the current UI language. It then dispatches on the box's style to one of
 * three recipe checks, and all three use CheckVarID for variable references. Checked keeps going
 * after a failure, so several messages can appear in one pass. The helpers stop at their first
 * problem, except on the variable-table branch of CheckRecord.
 */
using System;
using System.Resources;

using Vallera.DalmeRio;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.UI;

using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;

namespace Vallera.DalmeRio.Compiler
{
    public class SF_RecipeTextBoxChecked : SF_ComponentChecked
    {
        /// <summary>
        /// The current UI language code is appended to this base name to pick the message resource
        /// set.
        /// </summary>
        const string ResourceSpace = "Vallera.DalmeRio.Component.SF_RecipeNumeric.Resource.Check";
        
        //*************************************************************************
        // 向OutputPad輸出Message的元件
        //*************************************************************************
        IOutputPad _outputPad;

        //*************************************************************************
        // 專案方法
        //*************************************************************************
        private IProject _project;

        //*************************************************************************
        // 查核的元件
        //*************************************************************************
        private BaseComponent _source;

        public SF_RecipeTextBoxChecked()
        {
        }

        /// <summary>
        /// Sets _project and _source, which every private helper reads, so the helpers work only
        /// after this method has assigned them. The result is false if any check below failed.
        /// </summary>
        public override bool Checked(IProject project, BaseComponent source)
        {
            bool rValue = true;
            _project = project;
            _source = source;

            IPropertyService propertyServer =
                (IPropertyService)ServiceManager.GetService("PropertyService");

            // 取得物件上的文字資料
            string resourceID =
                ResourceSpace + ServiceManager.WorkbenchService.UiLanguage;

            // Messages are read from resources embedded in this checker's own assembly.
            ResourceManager manager = new ResourceManager(resourceID, GetType().Assembly);
			
            // 取得輸出Message的物件
            WorkbenchService workbench = (WorkbenchService)ServiceManager.GetService("WorkbenchService");
            // Every error below is sent to this pad, which is looked up by its ID on each call.
            _outputPad = (IOutputPad)workbench.PadViewManager.FindViewByID("OutputPad");

            // 查核物件格式
            SF_RecipeTextBox com = source as SF_RecipeTextBox;
            // A component of the wrong type gets one error, but it still goes through the base
            // check so that problems with its common data are reported too.
            if (com == null)
            {
                string EmptyText = manager.GetString("ErrorMessage");
                _outputPad.Message(new ComponentErrorMessage(EmptyText, project, source.GetScreen(), source));
                rValue = false;
            }

            // 查核Component本身資料
            if (base.Checked(project, source) == false)
            {
                rValue = false;                
            }

            // Without a recipe text box there are no recipe or keyboard properties to inspect, so
            // the result so far is returned.
            if (com == null)
            {
                return rValue;
            }

            // 查核Recipe資料
            switch (com.PropStyle)
            {
                // Only these three styles run a recipe check. Any other PropStyle value skips
                // straight to the keyboard check.
                case RecipeTextBoxStyle.TableName:
                    if (CheckRecipeList(manager, com.PropRecipe) == false)
                    {
                        rValue = false;
                    }
                    break;

                case RecipeTextBoxStyle.RecordName:
                    if (CheckRecord(manager, com.PropRecipe) == false)
                    {
                        rValue = false;
                    }
                    break;

                case RecipeTextBoxStyle.ElementName:
                    if (CheckElement(manager, com.PropRecipe) == false)
                    {
                        rValue = false;
                    }
                    break;
            }

            // 查核Keyboard資料
            if (com.PropKeyboard.Action == KeyboardAction.Window)
            {
                // A keyboard that opens a window must point at an existing screen of dialog type.
                // A missing screen and a non-dialog screen each produce their own message.
                BaseScreen screen = project.Screens.GetScreen(com.PropKeyboard.ScreenNo);
                if (screen == null)
                {
                    string EmptyText = string.Format(manager.GetString("ErrorMessage9"), com.Name);
                    _outputPad.Message(new ComponentErrorMessage(EmptyText, project, source.GetScreen(), source));
                    rValue = false;
                }
                else if (screen.ScreenType != ScreenTypes.Dialog)
                {
                    string EmptyText = string.Format(manager.GetString("ErrorMessage10"), com.Name);
                    _outputPad.Message(new ComponentErrorMessage(EmptyText, project, source.GetScreen(), source));
                    rValue = false;            
                }
            }
            
            return rValue;     
        }

        /// <summary>
        /// Checks only the table reference. When TableType is 1, the table comes from the variable
        /// TableVarID, which must pass CheckVarID. Otherwise TableID must name a recipe known to
        /// the project's RecipeManager.
        /// </summary>
        private bool CheckRecipeList(ResourceManager manager, Prop_RecipeDataSource source)
        {
            string EmptyText =manager.GetString("ErrorMessage0");
            string NotExistText =manager.GetString("ErrorMessage1");
            string NotSupportText =manager.GetString("ErrorMessage2");

            if (source.TableType == 1)
            {
                if (CheckVarID(source.TableVarID, EmptyText, NotExistText, NotSupportText) == false)
                {
                    return false;
                }
            }
            else
            {
                RecipeManager recipe = (RecipeManager)_project.GetManager("RecipeManager");
                if (recipe.GetRecipe(source.TableID) == null)
                {
                    // ErrorMessage6 is used by all three recipe checks when a fixed table cannot
                    // be found in the RecipeManager.
                    EmptyText = string.Format(manager.GetString("ErrorMessage6"), _source.Name);
                    _outputPad.Message(new ComponentErrorMessage(EmptyText, _project, _source.GetScreen(), _source));
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Checks both the table and the record reference. On the variable-table path both
        /// CheckVarID calls run, so a bad table variable and a bad record variable are both
        /// reported. On the fixed-table path the method returns at the first failure.
        /// </summary>
        private bool CheckRecord(ResourceManager manager, Prop_RecipeDataSource source)
        {
            bool rValue = true;

            string EmptyText = "";
            string NotExistText = "";
            string NotSupportText = "";

            if (source.TableType == 1)
            {
                EmptyText =manager.GetString("ErrorMessage0");
                NotExistText =manager.GetString("ErrorMessage1");
                NotSupportText =manager.GetString("ErrorMessage2");

                if (CheckVarID(source.TableVarID, EmptyText, NotExistText, NotSupportText) == false)
                {
                    rValue = false;
                }
                    
                // No table is looked up on this path, so a fixed RecordID is not range-checked
                // here.
                if (source.RecordType == 1)
                {
                    EmptyText =manager.GetString("ErrorMessage3");
                    NotExistText =manager.GetString("ErrorMessage4");
                    NotSupportText =manager.GetString("ErrorMessage5");
                    if (CheckVarID(source.RecordVarID, EmptyText, NotExistText, NotSupportText) == false)
                    {
                        rValue = false;
                    }
                }
            }
            else
            {
                RecipeManager recipe = (RecipeManager)_project.GetManager("RecipeManager");
                RecipeTable Table = recipe.GetRecipe(source.TableID);
                if (Table == null)
                {
                    EmptyText = string.Format(manager.GetString("ErrorMessage6"), _source.Name);
                    _outputPad.Message(new ComponentErrorMessage(EmptyText, _project, _source.GetScreen(), _source));
                    return false;
                }

                if (source.RecordType == 1)
                {
                    EmptyText =manager.GetString("ErrorMessage3");
                    NotExistText =manager.GetString("ErrorMessage4");
                    NotSupportText =manager.GetString("ErrorMessage5");

                    if (CheckVarID(source.RecordVarID, EmptyText, NotExistText, NotSupportText) == false)
                    {
                        return false;
                    }
                }
                else
                {
                    // Valid record IDs run up to RowCount - 1. With 10 rows, RecordID 9 passes and
                    // RecordID 10 fails with ErrorMessage7.
                    if (source.RecordID >= Table.RowCount)
                    {
                        EmptyText = string.Format(manager.GetString("ErrorMessage7"), _source.Name);
                        _outputPad.Message(new ComponentErrorMessage(EmptyText, _project, _source.GetScreen(), _source));
                        return false;
                    }
                }
            }
            return rValue;
        }

        /// <summary>
        /// Checks both the table and the element reference. ElementID is range-checked against the
        /// columns only when the table is fixed. With a variable table, only the variable itself is
        /// validated.
        /// </summary>
        private bool CheckElement(ResourceManager manager, Prop_RecipeDataSource source)
        {
            string EmptyText =manager.GetString("ErrorMessage0");
            string NotExistText =manager.GetString("ErrorMessage1");
            string NotSupportText =manager.GetString("ErrorMessage2");

            if (source.TableType == 1)
            {
                if (CheckVarID(source.TableVarID, EmptyText, NotExistText, NotSupportText) == false)
                {
                    return false;
                }
            }
            else
            {
                RecipeManager recipe = (RecipeManager)_project.GetManager("RecipeManager");
                RecipeTable Table = recipe.GetRecipe(source.TableID);
                if (Table == null)
                {
                    EmptyText = string.Format(manager.GetString("ErrorMessage6"), _source.Name);
                    _outputPad.Message(new ComponentErrorMessage(EmptyText, _project, _source.GetScreen(), _source));
                    return false;
                }

                // With 6 columns, ElementID 5 passes and ElementID 6 fails with ErrorMessage8.
                if (source.ElementID >= Table.ColumnCount)
                {
                    EmptyText = string.Format(manager.GetString("ErrorMessage8"), _source.Name);
                    _outputPad.Message(new ComponentErrorMessage(EmptyText, _project, _source.GetScreen(), _source));
                    return false;
                }

            }
            return true;
        }

        /// <summary>
        /// Validates a variable reference in three steps. An empty GUID, a GUID the VariableManager
        /// cannot resolve, and a variable of Bit type each produce their own message and return
        /// false. Every message format takes the component name as its first argument, and the
        /// not-supported format also takes the type's enum name.
        /// </summary>
        private bool CheckVarID(Guid index, string EmptyText, string NotExistText, string NotSupportText)
        {
            string prefix;

            if (index == Guid.Empty)
            {
                prefix = string.Format(EmptyText, _source.Name);
                _outputPad.Message(new ComponentErrorMessage(prefix, _project, _source.GetScreen(), _source));
                return false;
            }

            VariableManager manager = (VariableManager)_project.GetManager("VariableManager");
            Variable item = manager.GetVariable(index);
            if (item == null)
            {
                prefix = string.Format(NotExistText, _source.Name);
                _outputPad.Message(new ComponentErrorMessage(prefix, _project, _source.GetScreen(), _source));
                return false;
            }

            if (item.Type == (int)DataTypes.Bit)
            {
                prefix = string.Format(NotSupportText, _source.Name, ((DataTypes)item.Type).ToString());
                _outputPad.Message(new ComponentErrorMessage(prefix, _project, _source.GetScreen(), _source));
                return false;
            }
            return true;
        }
    }
}
