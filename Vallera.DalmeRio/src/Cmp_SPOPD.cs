/*
 * Compiles an SPOPD line into a record with two tag operands, each looked up by name in the
 * TagInfo table of the shared macro data set. The tag at token 0 must not be a PLC tag and is
 * written after marker 0. The tag at token 4 must be a PLC tag and is written after marker 1. When
 * a check fails the method returns false, but the header and any earlier operand are already in
 * the writer.
 */
using System;
using System.IO;
using System.Data;
using System.Collections;

namespace Vallera.DalmeRio
{
    public class Cmp_SPOPD: Cmp_Base
    {
        public Cmp_SPOPD(int fncode)
            : base(fncode)
        {
        }

        /// <summary>
        /// Doubles single quotes so the name can sit inside a quoted DataTable.Select literal, so
        /// a'b becomes a''b; null passes through unchanged.
        /// </summary>
        private static string EscapeFilter(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        public override bool CompileLine(ref uint address_count, MacroCollection line, BinaryWriter bw, ArrayList errlist)
        {
            bw.Write(address_count);
            address_count++;
            bw.Write(fFunCode);
            uint para_tag_length = 2; //TAGNAME + active operation
            bw.Write(para_tag_length);
            MacroManager mm = MacroManager.GetMacroManager;

            DataRow [ ] drs = mm.SMDataSet.Tables["TagInfo"].Select("Name='" + EscapeFilter(line[0].TokenString) + "'");
            // An unknown name is reported only when the token is a numeric or float literal; any
            // other unknown token fails with no error entry.
            if(drs.Length == 0)
            {
                if(line[0].Type == TokenType.isValue || line[0].Type == TokenType.isFloat)
                {
                    errlist.Add(new MacroErrorMsg(line[0].LineNo, line[0].Position, "L05004"));
                }
                return false;
            }
            if((bool)drs [ 0 ] [ "PLCTag" ]) 
            {
                errlist.Add(new MacroErrorMsg(line[0].LineNo, line[0].Position, "L05001"));
                return false;
            }
            bw.Write(0);
            WriteTag(bw, drs[0]);

            drs = mm.SMDataSet.Tables["TagInfo"].Select("Name='" + EscapeFilter(line[4].TokenString) + "'");
            if (drs.Length == 0)
            {
                if(line[4].Type == TokenType.isValue || line[4].Type == TokenType.isFloat)
                {
                    errlist.Add(new MacroErrorMsg(line[4].LineNo, line[4].Position, "L05008"));
                }
                return false;
            }
            // The check is the reverse of the first operand's: this one fails when the tag is not
            // a PLC tag.
            if (!(bool)drs [ 0 ] [ "PLCTag" ])
            {
                errlist.Add(new MacroErrorMsg(line[4].LineNo, line[4].Position, "L05006"));
                return false;
            }
            bw.Write(1);
            WriteTag(bw, drs[0]);


            return true;
        }
    
      
    }
}
