/*
 * Compiles tokenized macro lines into a binary instruction stream and runs the parse, lex and
 * translate stages that produce those tokens. Each Cmp_ class writes one record: the current
 * address, which then advances by one, the function code, a parameter count, and then for each
 * parameter a type code followed by tag data or a literal through WriteTag or WriteValue. Tag
 * operands are looked up by name in the "TagInfo" table of the dataset owned by the MacroManager
 * singleton, and rows flagged PLCTag are rejected with an error code. MacroManager keeps one token
 * list that each stage works on in turn, so the three-argument MacroMacroTranslate overload
 * compiles whatever a previous MacroParse call left in that list.
 */
using System;
using System.IO;
using System.Collections;
using System.Data;

namespace Vallera.DalmeRio
{
    /// <summary>
    /// Compiles a three-operand line, reading its operands from token positions 0, 2 and 4;
    /// positions 1 and 3 are not read here.
    /// </summary>
    public class Cmp_OperA : Cmp_Base
    {
        public Cmp_OperA( int fncode )
            : base( fncode )
        {
        }
        public override bool CompileLine( ref uint address_count, MacroCollection line, BinaryWriter bw, ArrayList errlist )
        {
            MacroManager mm = MacroManager.GetMacroManager;
            DataRow[] foundRow;

            long ls = 0;
            double ld = 0;

            // Address 
            bw.Write( address_count );
            // address_count is passed by ref, so the caller sees the increment; every compiled
            // record takes exactly one address.
            address_count += 1;

            // Function Code( OPERA )
            bw.Write( fFunCode );

            // The count is fixed at three, whatever kinds of tokens the second and third operands
            // turn out to be.
            uint param_count = 3;
            bw.Write( param_count );

            // Param #1
            foundRow = mm.SMDataSet.Tables["TagInfo"].Select( "Name='" + line[0].TokenString.Replace( "'", "''" ) + "'" );
            // A tag that is not found returns false without adding to errlist, and the address,
            // function code and count have already been written to bw.
            if( foundRow.Length == 0 )
            {
                return false;
            }
            // The cast throws if the PLCTag column holds DBNull rather than a bool.
            if( ( bool )foundRow[0]["PLCTag"] == true )
            {
                // L05001, L05005 and L05009 tell apart which operand, first, second or third,
                // referred to a PLC tag.
                errlist.Add( new MacroErrorMsg( line[0].LineNo, line[0].Position, "L05001" ) );
                return false;
            }
            bw.Write( ( int )ParameterType.isTag );
            WriteTag( bw, foundRow[0] );

            // Param #2
            if( line[2].Type == TokenType.isTag )
            {
                foundRow = mm.SMDataSet.Tables["TagInfo"].Select( "Name='" + line[2].TokenString.Replace( "'", "''" ) + "'" );
                if( foundRow.Length == 0 )
                {
                    return false;
                }
                if( ( bool )foundRow[0]["PLCTag"] == true )
                {
                    errlist.Add( new MacroErrorMsg( line[2].LineNo, line[2].Position, "L05005" ) );
                    return false;
                }
                bw.Write( ( int )ParameterType.isTag );
                WriteTag( bw, foundRow[0] );
            }
            else if( line[2].Type == TokenType.isValue )
            {
                bw.Write( ( int )ParameterType.isValue );
                // Convert.ToInt64 uses the current culture and throws on text that is not an
                // integer or does not fit in a long.
                ls = Convert.ToInt64( line[2].TokenString );
                WriteValue( bw, ls );
            }
            else if( line[2].Type == TokenType.isFloat )
            {
                bw.Write( ( int )ParameterType.isFloat );
                // Invariant culture makes "1.5" parse the same way on every system locale.
                ld = Convert.ToDouble( line[2].TokenString, System.Globalization.CultureInfo.InvariantCulture );
                WriteValue( bw, ld );
            }

            // Param #3
            if( line[4].Type == TokenType.isTag )
            {
                foundRow = mm.SMDataSet.Tables["TagInfo"].Select( "Name='" + line[4].TokenString.Replace( "'", "''" ) + "'" );
                if( foundRow.Length == 0 )
                {
                    return false;
                }
                if( ( bool )foundRow[0]["PLCTag"] == true )
                {
                    errlist.Add( new MacroErrorMsg( line[4].LineNo, line[4].Position, "L05009" ) );
                    return false;
                }
                bw.Write( ( int )ParameterType.isTag );
                WriteTag( bw, foundRow[0] );
            }
            else if( line[4].Type == TokenType.isValue )
            {
                bw.Write( ( int )ParameterType.isValue );
                ls = Convert.ToInt64( line[4].TokenString );
                WriteValue( bw, ls );
            }
            else if( line[4].Type == TokenType.isFloat )
            {
                bw.Write( ( int )ParameterType.isFloat );
                ld = Convert.ToDouble( line[4].TokenString, System.Globalization.CultureInfo.InvariantCulture );
                WriteValue( bw, ld );
            }

            return true;
        }
    }

    /// <summary>
    /// Records the address at which a label's record is placed in the compiler's label table, then
    /// emits a one-parameter record that carries the label number.
    /// </summary>
    public class Cmp_LABEL : Cmp_Base
    {
        public Cmp_LABEL( int fncode )
            : base( fncode )
        {
        }
        public override bool CompileLine( ref uint address_count, MacroCollection line, BinaryWriter bw, ArrayList errlist )
        {
            LabelAddressItem label = null;
            // Linear search with case-sensitive string equality; the first entry with a matching
            // name wins.
            for( int index = 0; index < MacroCompiler.GetMacroCompiler.fLabelTable.Count; index++ )
            {
                if( ( ( LabelAddressItem )MacroCompiler.GetMacroCompiler.fLabelTable[index] ).LabelName == line[0].TokenString )
                {
                    label = ( LabelAddressItem )MacroCompiler.GetMacroCompiler.fLabelTable[index];
                    break;
                }
            }
            if( label == null )
            {
                // An unknown label returns false before anything is written and without adding an
                // error.
                return false;
            }
            else
            {
                // The label gets the address before the increment, so it points at this record;
                // with address_count at 7 the label's Address is 7, the record is written at 7,
                // and the count moves on to 8.
                label.Address = address_count;
            }

            // Address 
            bw.Write( address_count );
            address_count += 1;

            // Function Code( LBL )
            bw.Write( fFunCode );

            // Param count
            uint param_count = 1;
            bw.Write( param_count );

            // Param #1
            bw.Write( ( int )ParameterType.isValue );
            // The cast to long selects the integer WriteValue overload.
            WriteValue( bw, ( long )label.LabelNo );
            return true;
        }
    }

    /// <summary>
    /// Compiles a call whose parameter layout is chosen by the type of token 1.
    /// </summary>
    public class Cmp_CALL : Cmp_Base
    {
        public Cmp_CALL( int fncode )
            : base( fncode )
        {
        }
        public override bool CompileLine( ref uint address_count, MacroCollection line, BinaryWriter bw, ArrayList errlist )
        {
            MacroManager mm = MacroManager.GetMacroManager;
            DataRow[] foundRow;

            long ls = 0;
            double ld = 0;
            uint param_count = 0;

            // Address 
            bw.Write( address_count );
            address_count += 1;

            // Function Code( CALL )
            bw.Write( fFunCode );

            // A tag, value or float in token 1 gives exactly one parameter; a string starts a
            // variable-length list; for any other type, only the address and function code are
            // written.
            switch( line[1].Type )
            {
                case TokenType.isTag:
                    bw.Write( ( uint )1 );
                    foundRow = mm.SMDataSet.Tables["TagInfo"].Select( "Name='" + line[1].TokenString.Replace( "'", "''" ) + "'" );
                    if( foundRow == null || foundRow.Length == 0 )
                    {
                        return false;
                    }
                    if( ( bool )foundRow[0]["PLCTag"] == true )
                    {
                        errlist.Add( new MacroErrorMsg( line[1].LineNo, line[1].Position, "L05001" ) );
                        return false;
                    }
                    bw.Write( ( int )ParameterType.isTag );
                    WriteTag( bw, foundRow[0] );
                    break;
                case TokenType.isValue:
                    bw.Write( ( uint )1 );
                    bw.Write( ( int )ParameterType.isValue );
                    ls = Convert.ToInt64( line[1].TokenString );
                    WriteValue( bw, ls );
                    break;
                case TokenType.isFloat:
                    bw.Write( ( uint )1 );
                    bw.Write( ( int )ParameterType.isFloat );
                    ld = Convert.ToDouble( line[1].TokenString, System.Globalization.CultureInfo.InvariantCulture );
                    WriteValue( bw, ld );
                    break;
                // When token 1 is a string, every later string, tag, value or float token becomes
                // a parameter, and other tokens are skipped; for tokens string "abc", a separator
                // and value 5, the count is 2.
                case TokenType.isString:

                    for( int index = 1; index < line.Count; index++ )
                    {
                        if( line[index].Type == TokenType.isString ||
                            line[index].Type == TokenType.isTag ||
                            line[index].Type == TokenType.isValue ||
                            line[index].Type == TokenType.isFloat
                           )
                        {
                            param_count += 1;
                        }
                    }

                    // The count has to come before the parameters in the stream, which is why the
                    // tokens are counted in a first pass and written in a second.
                    bw.Write( param_count );

                    for( int index = 1; index < line.Count; index++ )
                    {
                        if( line[index].Type == TokenType.isString )
                        {
                            bw.Write( ( int )ParameterType.isString );
                            // The length is the character count; ASCII encoding gives one byte per
                            // character, with any non-ASCII character turned into '?', so the
                            // length also equals the number of bytes that follow.
                            bw.Write( line[index].TokenString.Length );
                            bw.Write( System.Text.Encoding.ASCII.GetBytes( line[index].TokenString ) );
                        }
                        else if( line[index].Type == TokenType.isTag )
                        {
                            foundRow = mm.SMDataSet.Tables["TagInfo"].Select( "Name='" + line[index].TokenString.Replace( "'", "''" ) + "'" );
                            if( foundRow == null || foundRow.Length == 0 )
                            {
                                return false;
                            }
                            if( ( bool )foundRow[0]["PLCTag"] == true )
                            {
                                errlist.Add( new MacroErrorMsg( line[index].LineNo, line[index].Position, "L05001" ) );
                                return false;
                            }
                            bw.Write( ( int )ParameterType.isTag );
                            WriteTag( bw, foundRow[0] );
                        }
                        else if( line[index].Type == TokenType.isValue )
                        {
                            bw.Write( ( int )ParameterType.isValue );
                            ls = Convert.ToInt64( line[index].TokenString );
                            WriteValue( bw, ls );
                        }
                        else if( line[index].Type == TokenType.isFloat )
                        {
                            bw.Write( ( int )ParameterType.isFloat );
                            ld = Convert.ToDouble( line[index].TokenString, System.Globalization.CultureInfo.InvariantCulture );
                            WriteValue( bw, ld );
                        }
                    }

                    break;
                // For symbol or block-keyword tokens, the address and function code are
                // written with a parameter count of zero and no parameters.
                case TokenType.isSymbol:
                case TokenType.isBlockKeyWord:
                    // param_count is still zero at this point.
                    bw.Write( param_count );
                    break;
            }

            return true;
        }
    }

    /// <summary>
    /// Owns the pipeline stages, the shared token list and the tag dataset that the Cmp_ classes
    /// query.
    /// </summary>
    public class MacroManager
    {
        private static MacroManager fmm;
        private MacroCollection fMacroList;
        private MacroParser fMacroParser;
        private MacroLexemer fMacroLexemer;
        private MacroTranslate fMacroTranslate;
        private SMacroDataset fSMacroDataset;

        /// <summary>
        /// Created on first access and reused after that, so every caller shares one token list and
        /// one dataset.
        /// </summary>
        public static MacroManager GetMacroManager
        {
            get
            {
                if( fmm == null )
                {
                    fmm = new MacroManager();
                }
                return fmm;
            }
        }

        private MacroManager()
        {

            fMacroList = new MacroCollection();
            fMacroParser = new MacroParser();
            fMacroLexemer = new MacroLexemer();
            fSMacroDataset = new SMacroDataset();
            fMacroTranslate = new MacroTranslate();
        }

        /// <summary>
        /// Clears the token list, then parses, lexes and translates, stopping at the first stage
        /// that fails; errors from all stages collect in errlist.
        /// </summary>
        public bool MacroMacroTranslate( int CodeNo, string data, ArrayList errlist, MemoryStream ms )
        {
            fMacroList.Clear();

            if( !fMacroParser.MacroParse( fMacroList, data, errlist ) )
            {
                return false;
            }

            if( !fMacroLexemer.MacroLexeme( fMacroList, fSMacroDataset, errlist ) )
            {
                return false;
            }

            return fMacroTranslate.TranslateMacro( fMacroList, CodeNo, errlist, ms );
        }

        /// <summary>
        /// Runs only the parse and lex stages and leaves the tokens in fMacroList for a later call
        /// to the three-argument MacroMacroTranslate.
        /// </summary>
        public bool MacroParse( string data, ArrayList errlist )
        {
            fMacroList.Clear();

            if( fMacroParser.MacroParse( fMacroList, data, errlist ) )
            {
                if( fMacroLexemer.MacroLexeme( fMacroList, fSMacroDataset, errlist ) )
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Translates whatever fMacroList holds at the moment, which is empty or stale unless
        /// MacroParse ran first.
        /// </summary>
        public bool MacroMacroTranslate( int CodeNo, ArrayList errlist, MemoryStream ms )
        {
            return fMacroTranslate.TranslateMacro( fMacroList, CodeNo, errlist, ms );
        }

        /// <summary>
        /// Writes a token count followed by each token on its own CRLF-terminated line.
        /// </summary>
        public override String ToString()
        {
            String str = "Token Count = " + fMacroList.Count + "\r\n";

            foreach( Token tk in fMacroList )
            {
                str += tk.ToString() + "\r\n";
            }
            return str;
        }

        public String LinesToString()
        {
            String str = "";

            str += fMacroTranslate.ToString();
            return str;
        }

        /// <summary>
        /// Exposes the dataset as a plain DataSet; the Cmp_ classes run name lookups against its
        /// "TagInfo" table.
        /// </summary>
        public DataSet SMDataSet
        {
            get
            {
                return fSMacroDataset;
            }
        }
    }

    /// <summary>
    /// The Cmp_ classes branch only on isTag, isValue, isFloat, isString, isSymbol and
    /// isBlockKeyWord.
    /// </summary>
    public enum TokenType
    {
        isKeyWord, isKeyWordS, isKeyWordD, isKeyWordSS, isKeyWordSD,
        isTag, isConditionSymbol, isOperationSymbol, isTagSymbol, isOtherSymbol,
        isSplit, isUnknow, isString, isValue, isSymbol, isBlockKeyWord, isFloat,
        isCall, isFlowControlKeyWord
    }

    /// <summary>
    /// Because isExtensiveCommand is given the value of isNormal, both are 0 and a comparison
    /// cannot tell them apart.
    /// </summary>
    public enum CommandType
    {
        isNormal, isSingleIf, isMultipleIf, isEnd,
        /// <summary>
        /// ELSE, ELSEIF and ENDIF not yet tied to a block IF; they keep the value a new Token
        /// starts with.
        /// </summary>
        isExtensiveCommand = isNormal
    }

    /// <summary>
    /// Each member is cast to int and written before every parameter, so the declaration order
    /// fixes the binary codes, for example isTag 0, isValue 2, isFloat 4 and isString 5; reordering
    /// the members changes the output format.
    /// </summary>
    public enum ParameterType
    {
        isTag, isPLCTag, isValue, isAddress, isFloat, isString
    }

    /// <summary>
    /// Contract for one line compiler: its function code, and a CompileLine that writes to bw,
    /// advances the shared address through the ref parameter, and returns false on failure.
    /// </summary>
    public interface BinaryCompiler
    {
        int FunctionCode
        {
            get;
        }

        bool CompileLine( ref uint address_count, MacroCollection line,
                                     BinaryWriter bw, ArrayList errlist );
    }
}
