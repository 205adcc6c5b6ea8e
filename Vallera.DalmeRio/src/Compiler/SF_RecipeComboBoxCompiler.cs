/*
 * Serialises a recipe combo box into a binary stream after the base component data. It writes
 * version 1202, then authority, operate mode, list count, text colours, the read-only flag, the
 * table type, a table reference, the record variable, the choice colours, fonts and keyboard
 * settings. Colours pass through ColorToInt, and variable Guids are mapped to integers with
 * VarGuidToInt against resData. The field order is the format, so any reader must consume the same
 * sequence.
 */
using System;
using System.Data;
using System.IO;
using Vallera.DalmeRio.Component;

namespace Vallera.DalmeRio.Compiler
{
    public class SF_RecipeComboBoxCompiler : SF_ComponentCompiler
    {
        private const int _Version = 1202;
        /// <summary>
        /// GetObjectID returns this constant for every component handed to it.
        /// </summary>
        private const int _ID = 54;

        public override int GetObjectID(BaseComponent c)
        {
            return _ID;
        }

        public override void Compiler(BaseComponent c, DataSet resData, Stream stream)
        {
            // A direct cast, so a component of any other type throws InvalidCastException before
            // anything is written.
            SF_RecipeComboBox comboBox = (SF_RecipeComboBox)c;

            //繼承基本屬性
            base.Compiler(c, resData, stream);

            BinaryWriter bw = new BinaryWriter(stream);

            // The version comes first after the base data, so a reader can branch on it before
            // reading the remaining fields.
            bw.Write(_Version);	//Version
            bw.Write(comboBox.PropAuthority); //Read Write Authority
            bw.Write((int)comboBox.PropRecipeComboBox.OperateMode); //使用模式
            bw.Write(comboBox.PropComboBox.ListCount); //顯示數量

            //文字色
            bw.Write(DataConvert.ColorToInt(comboBox.PropComboBox.Text.BackColor));
            bw.Write(DataConvert.ColorToInt(comboBox.PropComboBox.Text.ForeColor));
            // The bool is written as an Int32 of 0 or 1, taking four bytes like the other fields.
            bw.Write(Convert.ToInt32(comboBox.PropReadOnly));
            // TableType is written ahead of the table reference so a reader knows which form
            // follows: 0 writes the constant TableID, while any other value, e.g. 1, writes
            // VarGuidToInt(TableVarID).
            bw.Write(comboBox.PropRecipeDataSource.TableType);
            
            //除了ElementType==1选择变量以外,其它类型都是Int
            if (comboBox.PropRecipeDataSource.TableType == 0)
                bw.Write(comboBox.PropRecipeDataSource.TableID);
            else
                bw.Write(DataConvert.VarGuidToInt(comboBox.PropRecipeDataSource.TableVarID, resData));

            // The record variable is written whatever the table type is.
            bw.Write(DataConvert.VarGuidToInt(comboBox.PropRecipeDataSource.RecordVarID, resData));
            //Combb顯示顏色
            bw.Write(DataConvert.ColorToInt(comboBox.PropComboBox.ChoiceText.ForeColor));
            bw.Write(DataConvert.ColorToInt(comboBox.PropComboBox.ChoiceText.BackColor));

            //Font
            CompilerHelper.WriterMultiFont(bw, resData, comboBox.PropFonts);

            //keyboard
            bw.Write((int)comboBox.PropKeyboard.Action);
            // ScreenNo is the last field, written right after the keyboard action.
            bw.Write(comboBox.PropKeyboard.ScreenNo);
        }
    }
}
