/*
 * Loads macro command definitions from XML into a table keyed by symbol, then uses that table to
 * classify one line of macro text and pull out its operands. LoadXmlStream must run first. It
 * fills _table, which EqualOperation and OtherOperation read, and it appends one menu sub-item per
 * group to the caller's list. CheckMacroSyntax refills the TagInfo table from the current
 * project's variables. It then sends text starting with "{" to EqualOperation and all other text
 * to OtherOperation. Both copy the matched command's texts into the result and add operands
 * through ParamTextCheck, which resolves "{name}" against TagInfo or accepts a plain digit string,
 * stopping at the first operand it rejects.
 */
using System;
using Vallera.DalmeRio;
using System.Xml;
using System.IO;
using System.Collections;
using System.Data;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;
using DevExpress.XtraBars;

namespace Vallera.DalmeRio.MacroEditor
{
    /// <summary>
    /// 程式流程指令資料結構
    /// </summary>
    public class ParamStructure
    {
        /// <summary>
        /// Taken from the Caption attribute of an Argument element in LoadXmlStream.
        /// </summary>
        public string Name;

        /// <summary>
        /// Set from the Argument's Type attribute; a missing or unrecognised value keeps Complex.
        /// </summary>
        public ParamFormat SupportFormat = ParamFormat.Complex;

        /// <summary>
        /// ParamTextCheck sets Integer for a digit constant and Variable for a "{name}" reference;
        /// argument definitions loaded from XML keep this default.
        /// </summary>
        public ParamType DataType = ParamType.Variable;

        /// <summary>
        /// Constant is filled when an operand is parsed, while MinValue and MaxValue come from the
        /// Min and Max children of an argument definition.
        /// </summary>
        public IntegerStructure Integer = new IntegerStructure();

        public VariableStructure Variable = new VariableStructure();
    }

    /// <summary>
    /// 參數為Integer時使用
    /// </summary>
    public class IntegerStructure
    {
        /// <summary>
        /// Parsed by ParamTextCheck from digits only, so a value set there is never negative.
        /// </summary>
        public int Constant;

        /// <summary>
        /// Read with Convert.ToInt32 from the element text, so empty or non-numeric text throws
        /// FormatException out of LoadXmlStream.
        /// </summary>
        public int MaxValue;

        public int MinValue;
    }

    /// <summary>
    /// 參數為變數時使用
    /// </summary>
    public class VariableStructure
    {
        /// <summary>
        /// Operand text without its outer characters, e.g. "{Speed}" gives "Speed", as cut by
        /// ParamTextCheck.
        /// </summary>
        public string Name;

        /// <summary>
        /// Stays Guid.Empty until ParamTextCheck finds the name in TagInfo and parses that row's
        /// GID column.
        /// </summary>
        public Guid Index = Guid.Empty;

        /// <summary>
        /// LoadXmlStream sets false only for the exact text "False"; any other content, "false"
        /// included, sets true.
        /// </summary>
        public bool IsArray;

        /// <summary>
        /// The text "Internal" or "External" selects that mode; any other Connect text gives
        /// Complex.
        /// </summary>
        public ConnectMode ConnectMode;

        /// <summary>
        /// DataTypes values built by GetVarSuppotType from the Type child element; the list stays
        /// empty when that element is absent.
        /// </summary>
        public ArrayList SupportType = new ArrayList();
    }

    /// <summary>
    /// 共通巨集指令資料結構
    /// </summary>
    public class MacroCommandStructure
    {
        public int ID;

        /// <summary>
        /// Key under which LoadXmlStream stores the command in _table, from the Command element's
        /// ID attribute; lookups use upper-cased titles, MOV or operator characters, and Hashtable
        /// keys are case-sensitive, so a key with lower-case letters is never found by them.
        /// </summary>
        public string Symbol;

        /// <summary>
        /// Comes from the Caption attribute; while it is null ToString shows "&lt;None&gt;", as for
        /// the placeholder at the head of LoadXmlStream's list and for an unrecognised
        /// CheckMacroSyntax result.
        /// </summary>
        public string CommandText;

        /// <summary>
        /// Filled from the Syntax element; a CheckMacroSyntax result receives the matched command's
        /// value.
        /// </summary>
        public string SyntaxText;

        /// <summary>
        /// Format string from the DependText element, used by OtherOperation's fallback check: for
        /// GOTO {0} is the operand text and {1} the whole statement, for other commands {0} is the
        /// statement; commands left null are never matched by that fallback.
        /// </summary>
        public string DependText;

        public string GroupText;

        /// <summary>
        /// Holds ParamStructure items: argument definitions for a command loaded from XML, or for a
        /// CheckMacroSyntax result the parsed operands in source order.
        /// </summary>
        public ArrayList ParamArray = new ArrayList();

        public override string ToString()
        {
            if (CommandText == null)
            {
                return "<None>";
            }

            return CommandText;
        }
    }

    public class MacroCommandManager
    {
        /// <summary>
        /// Maps each command Symbol to its MacroCommandStructure; it is null until LoadXmlStream
        /// runs and is replaced by each load, so CheckMacroSyntax must come after a load.
        /// </summary>
        private Hashtable _table;

        public MacroCommandManager() { }

        /// <summary>
        /// 初始化標籤表格
        /// </summary>
        /// <param name="table"></param>
        private void InitialTagTable(DataTable table)
        {
            // Rebuilds the rows from scratch on every call so they mirror the current project's
            // variables; the table must already define GID, ID, Name, ArrayLength, Type and PLCTag
            // columns.
            IProject project = ProjectService.Projects.CurrentProject;
            VariableManager varManager = (VariableManager)project.GetManager("VariableManager");

            table.Rows.Clear();

            Variable[] vars = varManager.GetVariables();

            int index = 1;

            foreach (Variable var in vars)
            {
                DataRow tagRow = table.NewRow();
                // The Guid is stored as text; ParamTextCheck parses it back into
                // VariableStructure.Index.
                tagRow["GID"] = var.ID.ToString();
                // A 1-based position in GetVariables order, not the variable's identity.
                tagRow["ID"] = index++;
                tagRow["Name"] = var.Name;
                tagRow["ArrayLength"] = var.Length;
                tagRow["Type"] = var.Type;
                // True for every variable that is not internal.
                tagRow["PLCTag"] = !var.IsInternal;
                table.Rows.Add(tagRow);
            }
        }

        /// <summary>
        /// 取得等號操作指令
        /// </summary>
        /// <param name="SyntaxText"></param>
        /// <param name="VarTable"></param>
        /// <param name="structure"></param>
        private void EqualOperation(string SyntaxText, DataTable VarTable, MacroCommandStructure structure)
        {
            // The text is split at its first "=": for "{A}={B}+5" cmdText is "{A}" and the
            // remainder is "{B}+5" (start 4, length 9-3-1=5); text without "=" makes IndexOf
            // return -1 and Substring throw ArgumentOutOfRangeException.
            string syntaxText = SyntaxText.Trim();
            string cmdText = syntaxText.Substring(0, syntaxText.IndexOf("="));
            string paramTextOne = null;
            string paramTextTwo = null;
            syntaxText = syntaxText.Substring(syntaxText.IndexOf("=") + 1, syntaxText.Length - cmdText.Length - 1);

            // A parenthesis means a function form such as "{A}=F({B},3)": the name before "("
            // selects the command, and the text up to the first ")" holds the operands, here
            // "{B},3".
            if (syntaxText.IndexOf("(") != -1)
            {
                string OperText = syntaxText.Substring(0, syntaxText.IndexOf("(")).Trim().ToUpper();
                syntaxText = syntaxText.Substring(syntaxText.IndexOf("(") + 1, syntaxText.IndexOf(")") - syntaxText.IndexOf("(") - 1);

                // With nothing before "(", the bracket contents themselves become the lookup key
                // and no operand is collected, so only the target is added later.
                if (OperText == "")
                {
                    MacroCommandStructure structureTmp = (MacroCommandStructure)_table[syntaxText.Trim().ToUpper()];
                    structure.CommandText = structureTmp.CommandText;
                    structure.SyntaxText = structureTmp.SyntaxText;
                }
                else
                {
                    MacroCommandStructure structureTmp = (MacroCommandStructure)_table[OperText.Trim().ToUpper()];
                    structure.CommandText = structureTmp.CommandText;
                    structure.SyntaxText = structureTmp.SyntaxText;

                    // Only the first comma splits, so "{B},3" gives "{B}" and "3", and anything
                    // after a second comma stays in the second operand.
                    if (syntaxText.IndexOf(",") == -1)
                    {
                        paramTextOne = syntaxText;
                    }
                    else
                    {
                        paramTextOne = syntaxText.Substring(0, syntaxText.IndexOf(","));
                        paramTextTwo = syntaxText.Substring(syntaxText.IndexOf(",") + 1, syntaxText.Length - paramTextOne.Length - 1);
                    }
                }
            }
            else
            {
                // Without parentheses the command defaults to the MOV entry, which _table must
                // hold, and an arithmetic operator found below replaces it.
                MacroCommandStructure structureTmp = (MacroCommandStructure)_table["MOV"];
                structure.CommandText = structureTmp.CommandText;
                structure.SyntaxText = structureTmp.SyntaxText;

                bool paramTextOneStatus = true;

                // Characters before an operator build the first operand and those after it the
                // second; "{B}+5" selects "+" with "{B}" and "5", and with several operators the
                // last one chooses the command while every later non-operator character joins the
                // second operand.
                foreach (char Char in syntaxText)
                {
                    if (Char == '+' ||
                        Char == '-' ||
                        Char == '*' ||
                        Char == '/' ||
                        Char == '%')
                    {
                        structureTmp = (MacroCommandStructure)_table[Char.ToString()];
                        structure.CommandText = structureTmp.CommandText;
                        structure.SyntaxText = structureTmp.SyntaxText;
                        paramTextOneStatus = false;
                        continue;
                    }

                    if (paramTextOneStatus)
                    {
                        paramTextOne += Char;
                    }
                    else
                    {
                        paramTextTwo += Char;
                    }
                }
            }

            // Operands are added as target, first, second, stopping at the first one that is null
            // or rejected, so ParamArray ends with zero to three entries and a rejected operand
            // drops all that follow it.
            ParamStructure paramStructure = null;
            paramStructure = ParamTextCheck(VarTable, cmdText);
            if (paramStructure == null) return;
            structure.ParamArray.Add(paramStructure);

            paramStructure = ParamTextCheck(VarTable, paramTextOne);
            if (paramStructure == null) return;
            structure.ParamArray.Add(paramStructure);

            paramStructure = ParamTextCheck(VarTable, paramTextTwo);
            if (paramStructure == null) return;
            structure.ParamArray.Add(paramStructure);
        }

        /// <summary>
        /// 檢查參數是否合法,检查是否是合法的Variable name,或者常数
        /// </summary>
        /// <param name="VarTable"></param>
        /// <param name="ParamText"></param>
        /// <returns></returns>
        private ParamStructure ParamTextCheck(DataTable VarTable, string ParamText)
        {
            // A missing operand, such as an absent second one, yields null, which callers take as
            // the end of the operand list.
            if (ParamText == null)
            {
                return null;
            }

            string text = ParamText.Trim();
            ParamStructure structure = new ParamStructure();

            // Any "{" marks a variable reference; the name is the trimmed text minus its first and
            // last characters.
            if (ParamText.IndexOf("{") != -1)
            {
                structure.DataType = ParamType.Variable;

                structure.Variable.Name = text.Substring(1, text.Length - 2);

                // Single quotes are doubled because DataTable.Select parses the filter as an
                // expression with quoted literals; an unknown name gives no rows and rejects the
                // operand.
                DataRow[] row = VarTable.Select("Name = '" + structure.Variable.Name.Replace("'", "''") + "'");

                if (row.Length == 0)
                {
                    return null;
                }

                // If several rows share the name, the first one's GID is used.
                structure.Variable.Index = new Guid((string)row[0]["GID"]);
            }
            else
            {
                //檢查參數值是否全為數字
                foreach (char Char in text)
                {
                    // char.IsNumber rejects '-', '+', '.' and spaces, so negative and fractional
                    // constants fail here.
                    if (!Char.IsNumber(Char))
                    {
                        return null;
                    }
                }

                structure.DataType = ParamType.Integer;
                // Empty text passes the loop but fails TryParse, as do digit strings above
                // int.MaxValue such as "3000000000" and non-ASCII numerals that IsNumber accepts,
                // so each yields null.
                if (!int.TryParse(text, out structure.Integer.Constant))
                {
                    return null;
                }
            }

            return structure;
        }

        /// <summary>
        /// 分析語法
        /// </summary>
        /// <param name="checktext">欲分析文字</param>
        /// <param name="Title">前半語法</param>
        /// <param name="OperationText">後半語法</param>
        private void UndoText(string checktext, ref string Title, ref string OperationText)
        {
            // Characters before the first punctuation or separator other than '_' are appended to
            // Title, and that character with all later ones to OperationText; both are appended
            // to, so callers pass null. "GOTO L1" gives "GOTO" and " L1", "SET({A})" gives "SET"
            // and "({A})", and math symbols such as '+' or '>' are not punctuation, so they never
            // cause the switch.
            bool symbolStatues = false;
            bool endTitlestatus = false;
            foreach (char Char in checktext)
            {
                if (char.IsPunctuation(Char) || char.IsSeparator(Char))
                {
                    if (Char != '_')
                    {
                        symbolStatues = true;
                        // A ':' marks a label: after the loop the two parts are swapped, so "L1:"
                        // ends with Title ":" and OperationText "L1".
                        if (Char == ':')
                        {
                            endTitlestatus = true;
                        }
                        else if (Char == ';')
                        {
                            // A ';' is never kept in OperationText; it is appended to Title only
                            // while Title is still null, so a statement starting with ';' gets
                            // Title ";".
                            if (Title == null)
                            {
                                Title += Char;
                            }

                            continue;
                        }
                    }
                }
                

                if (!symbolStatues)
                {
                    Title += Char;
                }
                else
                {
                    OperationText += Char;
                }
            }

            if (endTitlestatus)
            {
                string TitleRange = Title;
                Title = OperationText;
                OperationText = TitleRange;
            }
        }

        /// <summary>
        /// 獲得其它操作指令
        /// </summary>
        /// <param name="SyntaxText"></param>
        /// <param name="VarTable"></param>
        /// <param name="structure"></param>
        private void OtherOperation(string SyntaxText, DataTable VarTable, MacroCommandStructure structure)
        {
            // Statements not starting with "{" are first matched by title when the whole statement
            // translates, otherwise by a key made from the title and operator symbols and
            // confirmed through the command's DependText; empty input leaves structure untouched.
            if (SyntaxText == null || SyntaxText == "")
            {
                return;
            }

            string Title = null;
            string OperationText = null;
            string paramTextOne = null;
            string paramTextTwo = null;

            // Title and OperationText start null because UndoText appends to them.
            UndoText(SyntaxText, ref Title, ref OperationText);

            ArrayList MacroByteCodeArray = new ArrayList();
            // Only the bool matters here: the byte-code list and stream passed in are new and are
            // not read afterwards.
            if (MacroManager.GetMacroManager.MacroMacroTranslate(0, SyntaxText, MacroByteCodeArray, new MemoryStream()))
            {
                // A missing or unknown title leaves the result without a command.
                MacroCommandStructure structureTmp = Title == null ? null : (MacroCommandStructure)_table[Title.Trim().ToUpper()];

                if (structureTmp == null)
                {
                    return;
                }

                structure.CommandText = structureTmp.CommandText;
                structure.SyntaxText = structureTmp.SyntaxText;

                if (OperationText == null)
                {
                    return;
                }

                ParamStructure paramStructure = null;

                // Without "(", all of OperationText is one operand, e.g. " L1" from "GOTO L1",
                // trimmed inside ParamTextCheck.
                if (OperationText.IndexOf("(") == -1)
                {
                    paramStructure = ParamTextCheck(VarTable, OperationText);
                    if (paramStructure == null) return;
                    structure.ParamArray.Add(paramStructure);
                    return;
                }

                // Splitting on both brackets puts the text between the first "(" and the next ")"
                // at index 1, so "({A},5)" yields "{A},5", which is then split at its first comma.
                string[] bracketArray = OperationText.Split('(', ')');
                OperationText = bracketArray[1].Trim();

                if (OperationText.IndexOf(",") == -1)
                {
                    paramTextOne = OperationText;
                }
                else
                {
                    paramTextOne = OperationText.Substring(0, OperationText.IndexOf(","));
                    paramTextTwo = OperationText.Substring(OperationText.IndexOf(",") + 1, OperationText.Length - OperationText.IndexOf(",") - 1);
                }

                paramStructure = ParamTextCheck(VarTable, paramTextOne);
                if (paramStructure == null) return;
                structure.ParamArray.Add(paramStructure);
                paramStructure = ParamTextCheck(VarTable, paramTextTwo);
                if (paramStructure == null) return;
                structure.ParamArray.Add(paramStructure);

                return;
            }

            // Fallback when the statement does not translate: a title is needed to form the lookup
            // key.
            if (Title == null)
            {
                return;
            }

            // Each char.IsSymbol character of the operand text is appended, so "IF {A}>{B}" looks
            // up "IF>"; '-', '*', '/' and '%' are punctuation, not symbols, and do not join the
            // key.
            string cmdText = Title.Trim().ToUpper();

            if (OperationText != null)
            {
                foreach (char Char in OperationText)
                {
                    if (Char.IsSymbol(Char))
                    {
                        cmdText += Char;
                    }
                }
            }

            MacroCommandStructure macroCommand = (MacroCommandStructure)_table[cmdText];

            if (macroCommand == null)
            {
                return;
            }

            // A command without DependText cannot be confirmed by this route and is not accepted.
            if (macroCommand.DependText == null)
            {
                return;
            }

            ArrayList testMacroArray = new ArrayList();
            // Non-GOTO commands pass only the statement, so their DependText must not use {1} or
            // string.Format throws FormatException.
            if (cmdText == "GOTO")
            {
                cmdText = string.Format(macroCommand.DependText, OperationText, SyntaxText);
            }
            else
            {
                cmdText = string.Format(macroCommand.DependText, SyntaxText);
            }

            // The formatted text must itself translate, otherwise the statement stays
            // unrecognised.
            if (!MacroManager.GetMacroManager.MacroMacroTranslate(0, cmdText, testMacroArray, new MemoryStream()))
            {
                return;
            }

            // No operand text means a command without operands, so only its texts are copied.
            if (OperationText == null || OperationText.Trim() == "")
            {
                structure.CommandText = macroCommand.CommandText;
                structure.SyntaxText = macroCommand.SyntaxText;
                return;
            }

            // Symbols and brackets are dropped and the first symbol switches collection to the
            // second operand, so " {A}>{B}" gives " {A}" and "{B}".
            bool paramTextTwoStatus = false;

            foreach (char Char in OperationText)
            {
                if (Char.IsSymbol(Char) || Char == '(' || Char == ')')
                {
                    if (Char.IsSymbol(Char))
                    {
                        paramTextTwoStatus = true;
                    }
                    continue;
                }

                if (!paramTextTwoStatus)
                {
                    paramTextOne += Char;
                }
                else
                {
                    paramTextTwo += Char;
                }

            }

            // The texts are copied before the operands are checked, so a rejected operand still
            // leaves a recognised command with a shorter ParamArray.
            structure.CommandText = macroCommand.CommandText;
            structure.SyntaxText = macroCommand.SyntaxText;

            if (paramTextOne == null)
            {
                return;
            }

            ParamStructure paramStructureTmp = ParamTextCheck(VarTable, paramTextOne.Trim());
            if (paramStructureTmp == null)
            {
                return;
            }

            structure.ParamArray.Add(paramStructureTmp);

            if (paramTextTwo == null)
            {
                return;
            }

            paramStructureTmp = ParamTextCheck(VarTable, paramTextTwo.Trim());
            if (paramStructureTmp == null)
            {
                return;
            }

            structure.ParamArray.Add(paramStructureTmp);
        }

        /// <summary>
        /// 取得Variable支援的資料型別
        /// </summary>
        /// <param name="TypeText"></param>
        /// <returns></returns>
        private ArrayList GetVarSuppotType(string TypeText)
        {
            // Every name, the last included, must end with ';': "Int;Word;" yields Int then Word
            // as the remainder shrinks from "Word;" to "", while a final name without ';' makes
            // IndexOf return -1 and Substring throw ArgumentOutOfRangeException.
            string SeprateText = TypeText;
            ArrayList typeList = new ArrayList();

            while (SeprateText.Length > 0)
            {
                string variable_chk = SeprateText.Substring(0, SeprateText.IndexOf(";"));
                SeprateText = SeprateText.Substring(SeprateText.IndexOf(";") + 1, SeprateText.Length - variable_chk.Length - 1);

                // Matching is case-sensitive; unknown names, and empty ones from ";;", are
                // skipped.
                switch (variable_chk)
                {
                    case "Bit":
                        typeList.Add(DataTypes.Bit);
                        break;
                    case "Byte":
                        typeList.Add(DataTypes.Byte);
                        break;
                    case "Char":
                        typeList.Add(DataTypes.Char);
                        break;
                    case "Int":
                        typeList.Add(DataTypes.Int);
                        break;
                    case "Word":
                        typeList.Add(DataTypes.Word);
                        break;
                    case "Long":
                        typeList.Add(DataTypes.Long);
                        break;
                    case "DWord":
                        typeList.Add(DataTypes.DWord);
                        break;
                    case "Float":
                        typeList.Add(DataTypes.Float);
                        break;
                }
            }

            return typeList;
        }

        /// <summary>
        /// 檢查巨集語法型式是否合法
        /// </summary>
        /// <param name="SyntaxText">欲檢查的語法</param>
        /// <returns>回傳共通巨集指令結構</returns>
        public MacroCommandStructure CheckMacroSyntax(string SyntaxText)
        {
            // A structure is returned in every case: an unrecognised statement gives CommandText
            // null, and ParamArray holds only the operands accepted before the first rejected one.
            ArrayList macroArray = new ArrayList();
            // TagInfo is refilled on each call so operand lookups see the project's current
            // variables.
            DataTable varTable = MacroManager.GetMacroManager.SMDataSet.Tables["TagInfo"];
            MacroCommandStructure commandStructure = new MacroCommandStructure();

            //初始化標籤表格
            InitialTagTable(varTable);

            // Text starting with "{" is an assignment and must translate before EqualOperation
            // splits it at its "=".
            if (SyntaxText.StartsWith("{"))
            {
                if (!MacroManager.GetMacroManager.MacroMacroTranslate(0, SyntaxText, macroArray, new MemoryStream()))
                {
                    return commandStructure;
                }

                commandStructure.SyntaxText = SyntaxText;
                EqualOperation(SyntaxText, varTable, commandStructure);
            }
            else
            {
                OtherOperation(SyntaxText, varTable, commandStructure);
            }

            return commandStructure;
        }

        /// <summary>
        /// 从输入串流中加载巨集档
        /// </summary>
        /// <param name="stream">巨集檔XML串流</param>
        /// <returns>巨集指令一覽</returns>
        public ArrayList LoadXmlStream(Stream stream, BarSubItem Control, ArrayList BarItems)
        {
            // Reads the XML in one forward pass: Group elements become menu sub-items, Command and
            // Argument start tags open new objects and copy their attributes, child elements fill
            // the most recently opened ones, and closing tags attach an argument to its command
            // and a command to the list and _table.
            XmlTextReader reader = new XmlTextReader(stream);
            // No resolver is set, so external resources referenced by the document are not
            // resolved.
            reader.XmlResolver = null;

            MacroCommandStructure macroCommand = new MacroCommandStructure();

            ParamStructure paramCommand = new ParamStructure();

            ArrayList macroArray = new ArrayList();

            // Commands from any earlier load are dropped with the old table.
            _table = new Hashtable();

            // The list begins with an empty placeholder that is not in _table and shows as
            // "<None>".
            macroArray.Add(macroCommand);

            int uniqueID = 0;
            BarSubItem result;
            while (reader.Read())
            {
                // Reading ends at the closing Macro tag; anything after it is ignored.
                if (reader.NodeType == XmlNodeType.EndElement && reader.Name == "Macro")
                {
                    break;
                }
                else if (reader.NodeType == XmlNodeType.EndElement && reader.Name == "Group")
                {
                    continue;
                }
                else if (reader.NodeType == XmlNodeType.EndElement && reader.Name == "Command")
                {
                    // Hashtable.Add throws ArgumentException for a repeated ID and
                    // ArgumentNullException for a Command without one; a self-closing Command
                    // element produces no EndElement node and is never added.
                    macroArray.Add(macroCommand);
                    _table.Add(macroCommand.Symbol, macroCommand);
                    continue;
                }
                else if (reader.NodeType == XmlNodeType.EndElement && reader.Name == "Argument")
                {
                    // The argument is attached when it closes, after its Min, Max, Type, Array and
                    // Connect children have been applied; a self-closing Argument is not attached.
                    macroCommand.ParamArray.Add(paramCommand);
                    continue;
                }

                switch (reader.Name)
                {
                    case "Group":

                        result = new BarSubItem();

                        while (reader.MoveToNextAttribute())
                        {
                            if (reader.Name == "ID")
                            {
                                result.Tag = reader.Value;
                            }
                            else if (reader.Name == "Caption")
                            {
                                result.Caption = reader.Value;
                            }
                        }
                        // Sub-items get consecutive Ids from 0 and names SubItem0, SubItem1 and so
                        // on in document order, while the ID attribute is kept as text in Tag.
                        result.Id = uniqueID;
                        result.Name = "SubItem" + uniqueID.ToString();
                        uniqueID++;
                        BarItems.Add(result);
                        break;

                    case "Command":

                        // Starts a new command, so following Syntax and DependText elements and
                        // Argument closes apply to it.
                        macroCommand = new MacroCommandStructure();

                        while (reader.MoveToNextAttribute())
                        {
                            if (reader.Name == "ID")
                            {
                                macroCommand.Symbol = reader.Value;
                            }
                            else if (reader.Name == "Caption")
                            {
                                macroCommand.CommandText = reader.Value;
                            }
                            else if (reader.Name == "Group")
                            {
                                macroCommand.GroupText = reader.Value;
                            }
                        }
                        break;

                    case "Argument":

                        // Replaces the previous argument, so child elements from here on apply to
                        // this one.
                        paramCommand = new ParamStructure();

                        while (reader.MoveToNextAttribute())
                        {
                            if (reader.Name == "Caption")
                            {
                                paramCommand.Name = reader.Value;
                            }
                            else if (reader.Name == "Type")
                            {
                                if (reader.Value == "Integer")
                                {
                                    paramCommand.SupportFormat = ParamFormat.Integer;
                                }
                                else if (reader.Value == "Variable")
                                {
                                    paramCommand.SupportFormat = ParamFormat.Variable;
                                }
                                else if (reader.Value == "Complex")
                                {
                                    paramCommand.SupportFormat = ParamFormat.Complex;
                                }
                            }
                        }
                        break;

                    case "Min":

                        // ReadString returns the element's text, and Convert.ToInt32 throws
                        // FormatException if it is empty or not numeric.
                        paramCommand.Integer.MinValue = Convert.ToInt32(reader.ReadString());
                        break;

                    case "Max":

                        paramCommand.Integer.MaxValue = Convert.ToInt32(reader.ReadString());
                        break;

                    case "Type":

                        // This is the Type child element, separate from the Type attribute read
                        // above, and holds a ';'-terminated list of data type names.
                        paramCommand.Variable.SupportType = GetVarSuppotType(reader.ReadString());
                        break;

                    case "Array":

                        if (reader.ReadString() == "False")
                        {
                            paramCommand.Variable.IsArray = false;
                        }
                        else
                        {
                            paramCommand.Variable.IsArray = true;
                        }
                        break;

                    case "Connect":

                        string connectText = reader.ReadString();
                        if (connectText == "Internal")
                        {
                            paramCommand.Variable.ConnectMode = ConnectMode.Internal;
                        }
                        else if (connectText == "External")
                        {
                            paramCommand.Variable.ConnectMode = ConnectMode.External;
                        }
                        else
                        {
                            paramCommand.Variable.ConnectMode = ConnectMode.Complex;
                        }
                        break;

                    case "Syntax":

                        macroCommand.SyntaxText = reader.ReadString();
                        break;

                    case "DependText":

                        macroCommand.DependText = reader.ReadString();
                        break;
                }
            }

            // Closing the reader also closes the stream passed in.
            reader.Close();
            return macroArray;
        }
    }
}
