/*
 * Checks a macro token stream for well-formed statements and writes coded MacroErrorMsg entries
 * into errlist. MacroLexeme runs the passes in a fixed order: keyword typing, tag collection,
 * label collection, IF classification and block linking, tag existence in the TagInfo table, and
 * finally a statement-by-statement walk. Later passes depend on earlier ones: Goto reads labels
 * from fIdentifierPool, and the IF, ELSEIF, ELSE and ENDIF branches read CommandType and
 * BlockTokenPos values written by PreIFCheck and If. The parsers share one cursor passed by ref
 * and, on error, usually skip to just past the next split token.
 */
using System;
using System.Collections;
using System.Data;

namespace Vallera.DalmeRio
{
	/// <summary>
	/// MacroLexemer 的摘要说明：符号层次检查程序
	/// </summary>
	public class MacroLexemer
	{
		MacroCollection fTempColledtion;								
		/// <summary>
		/// Label tokens found by IdentifierSearch; Contains(string) matches them by text, so GOTO
		/// targets are looked up by name.
		/// </summary>
		MacroCollection fIdentifierPool;								
		/// <summary>
		/// Every isTag token of the last input, refilled by TagFilter and checked by
		/// EffectiveTagCheck.
		/// </summary>
		MacroCollection fTagPool;										
		public MacroLexemer()
		{
			fTempColledtion = new MacroCollection();					
			fIdentifierPool = new MacroCollection();
			fTagPool = new MacroCollection();
		}


		/***************公开的判断函数******************/
		public bool MacroLexeme(MacroCollection mc,SMacroDataset smd,ArrayList errlist)
		{
			// The pools are reset so labels from an earlier script count neither as duplicates nor
			// as GOTO targets; fTagPool is reset inside TagFilter.
			fTempColledtion.Clear();									//初始化		
			fIdentifierPool.Clear();
			
			// Typing must come first, because TagFilter selects by isTag and later checks compare
			// against uppercase keyword text.
			TokenTypeCheck(mc);								
			TagFilter(mc);											
			IdentifierSearch(mc,errlist);									
			// Its bool result is not used here. What matters are the errors it adds and the
			// CommandType and BlockTokenPos marks that Block reads later.
			PreIFCheck(mc,errlist);
			// && short-circuits, so when any tag is missing from TagInfo the statement walk never
			// runs and its errors are not reported.
			if(EffectiveTagCheck(smd,errlist) && Block(mc,errlist))return true;//判断合理么
			return false;
		}


		/// <summary>
		/// Runs two passes over IF tokens. First every IF is classified as single- or multi-line by
		/// MultIfCheck. Then IfBlockCheck runs from each IF met at the outer level, and the scan
		/// resumes at the index it returns, so tokens inside a checked block are not rescanned.
		/// Stops at the first block whose check clears ret_val.
		/// </summary>
		bool PreIFCheck(MacroCollection mc,ArrayList errlist)
		{
			bool ret_val=true;
			if(mc.Count>0)
			{
				int i=0;
				for(i=0;i<mc.Count;i++)
				{
					if(mc[i].TokenString=="IF")
					{
						MultIfCheck(i,mc,errlist);
					}
				}

				// Classification must be complete before this pass, because IfBlockCheck counts
				// only IFs already marked isMultipleIf.
				i=0;
				do
				{
					if(mc[i].TokenString=="IF")
					{
						i=IfBlockCheck(ref ret_val,i,mc,errlist);
						if(ret_val==false)break;
					}
					else
					{
						i++;
					}
				}while(i<mc.Count);
			}
			return ret_val;
		}

		void TagFilter(MacroCollection mc)
		{
			fTagPool.Clear();
			foreach(Token tk in mc)
			{
				if(tk.Type==TokenType.isTag)
					fTagPool.Add(tk);
			}
		}

		/// <summary>
		/// Splits the stream at split tokens and registers a label for every line made of exactly
		/// one token, ':' and the split. FindSplit leaves pos just past the split, so such a line
		/// spans 3 positions: tokens LOOP, :, split at 10..12 give last_pos 10 and pos 13. A
		/// repeated name adds C020001 at the repeat and keeps the first. On an empty collection the
		/// loop runs once, pos stays 0, and it ends.
		/// </summary>
		void IdentifierSearch(MacroCollection mc,ArrayList errlist)
		{
			int pos=0;
			int last_pos=0;
			do
			{
				last_pos = pos;
				FindSplit(ref pos,mc);

				//判断符号行开始是否符合规则
				if(pos-last_pos==3 && mc[last_pos+1].Type==TokenType.isOtherSymbol && mc[last_pos+1].TokenString==":")
				{
					if(fIdentifierPool.Contains(mc[last_pos].TokenString)==false)
					{
						fIdentifierPool.Add(mc[last_pos]);
					}
					else
					{
						errlist.Add(new MacroErrorMsg(mc[last_pos].LineNo,mc[last_pos].Position,"C020001"));//重复的标识符
					}
				}

			}while(pos<mc.Count);
		}

		/// <summary>
		/// Looks each collected tag up by Name in smd's TagInfo table, doubling single quotes so
		/// the name stays one string literal in the Select filter. Every missing occurrence adds
		/// C000003 at that token, so the same missing tag used twice gives two errors. The result
		/// is false if any tag was missing.
		/// </summary>
		bool EffectiveTagCheck(SMacroDataset smd,ArrayList errlist)
		{
			DataRow[] drs;
			bool ret_val=true;
			foreach(Token tk in fTagPool)
			{
				//在数据管理器里找Tag
				drs=smd.Tables["TagInfo"].Select("Name='"+(tk.TokenString ?? "").Replace("'","''")+"'");
				if(drs.Length==0)
				{
					ret_val=false;
					errlist.Add(new MacroErrorMsg(tk.LineNo,tk.Position,"C000003"));
				}
			}
			return ret_val;
		}

		/// <summary>
		/// Retypes tokens through the keyword manager: symbol and unknown tokens by their symbol
		/// text, string tokens by word. A recognized word is stored in uppercase, which the literal
		/// comparisons such as "IF", "GOTO" and "CALL" elsewhere depend on. Unrecognized words stay
		/// isString and are later read as labels.
		/// </summary>
		void TokenTypeCheck(MacroCollection mc)
		{
			KeywordManager kwMgr = KeywordManager.GetKeywordManager;
			TokenType tokenType;
			foreach(Token tk in mc)
			{
				if(tk.Type==TokenType.isSymbol || tk.Type==TokenType.isUnknow)
				{
					tk.Type = kwMgr.PickSymbolOutInCode(tk.TokenString);
				}
				else if(tk.Type==TokenType.isString || tk.Type==TokenType.isUnknow)
				{
					tokenType = kwMgr.PickWordOutInCode(tk.TokenString);
					if(tokenType!=TokenType.isUnknow)
					{
						tk.TokenString = tk.TokenString.ToUpper();
						tk.Type = tokenType;
					}
				}
			}
		}

		/// <summary>
		/// Walks statements from the start, each CodeLine call consuming one statement. It stops at
		/// the first failing statement, so the statements after it are not checked. An empty
		/// collection is accepted.
		/// </summary>
		bool Block(MacroCollection mc,ArrayList errlist)
		{
			int pos=0;
			bool ret_val=true;
			if(mc.Count>0)
			{
				do
				{
					if(CodeLine(ref pos,mc,errlist)==false)
					{
						ret_val=false;
						break;
					}
				}while(pos<mc.Count);
			}

			return ret_val;
		}

		/// <summary>
		/// Dispatches on the type and text of the statement's first token. Every accepted form ends
		/// with a split token and leaves pos just after it; most rejected forms add an error and
		/// skip past the next split. Because the indexer returns the last token for any index at or
		/// past the end, reading ahead on a short final line does not throw.
		/// </summary>
		bool CodeLine(ref int pos,MacroCollection mc,ArrayList errlist)
		{
			if(pos >= mc.Count)return false;
			if(mc[pos].Type == TokenType.isTag)						//被赋值的对象
			{
				return Assign(ref pos,mc,errlist);
			}
			else if(mc[pos].Type==TokenType.isCall && mc[pos].TokenString=="CALL")
			{
				return CallFn(ref pos,mc,errlist);
			}
			else if(mc[pos].Type==TokenType.isFlowControlKeyWord && mc[pos].TokenString=="RET")
			{
				// RET takes no operand; the very next token must be the split.
				pos++;
				if(mc[pos].Type!=TokenType.isSplit)
				{
					errlist.Add(new MacroErrorMsg(mc[pos].LineNo,mc[pos].Position,"C040006")); //该命令后面缺少符号 “；”。
					return false;
				}
				pos++;
				return true;
            }
			else if(mc[pos].Type==TokenType.isFlowControlKeyWord && mc[pos].TokenString=="GOTO")
			{
				return Goto(ref pos,mc,errlist);
			}
			else if(mc[pos].Type==TokenType.isString)						//符号
			{
				return Identifier(ref pos,mc,errlist);
			}
			else if(mc[pos].Type==TokenType.isKeyWordSS)
			{
				return KeywordSingle(ref pos,mc,errlist);
			}
			else if(mc[pos].Type==TokenType.isKeyWordSD)
			{
				return KeywordDouble(ref pos,mc,errlist);
			}
			else if(mc[pos].Type==TokenType.isBlockKeyWord && mc[pos].TokenString=="IF")
			{
				// A single-line IF carries its statement on the same line. Condition leaves pos on
				// the token after ')', and that statement is checked by a recursive CodeLine call.
				if(mc[pos].CommandType==CommandType.isSingleIf)
				{
					if(Condition(ref pos,mc,errlist))
					{
						if(CodeLine(ref pos,mc,errlist))return true;
						else errlist.Add(new MacroErrorMsg(mc[pos].LineNo,mc[pos].Position,"C040002"));//IF 命令后面跟着非法语句
						return false;
					}
				}
				else if(mc[pos].CommandType==CommandType.isMultipleIf)
				{
					return If(ref pos,mc,errlist);
				}
                // Also reached when Condition has failed, which has already reported and skipped
                // the line, and when the IF is marked neither single nor multiple.
                return false;
			}
			else if(mc[pos].Type==TokenType.isBlockKeyWord && mc[pos].TokenString=="ELSEIF")
			{
				// ELSEIF, ELSE and ENDIF tokens still marked isExtensiveCommand were never linked
				// to an IF block by IfBlockCheck or EffectiveIfCheck, so they are reported as
				// standing alone.
				if(mc[pos].CommandType==CommandType.isExtensiveCommand)
				{
					errlist.Add(new MacroErrorMsg(mc[pos].LineNo,mc[pos].Position,"C040013"));//ELSEIF 要求必须配合 IF 指令一起使用。
					FindSplit(ref pos,mc);
					return false;
				}
				// Condition skips the keyword itself. For a linked ELSEIF, whose CommandType is
				// isMultipleIf, it succeeds only with pos on the split right after ')'.
				if(Condition(ref pos,mc,errlist)==true && mc[pos].Type==TokenType.isSplit)
				{
					pos++;//跳过换行的回车符
					return true;
				}
				else
				{
					errlist.Add(new MacroErrorMsg(mc[pos].LineNo,mc[pos].Position,"C040017"));//非法语句
					FindSplit(ref pos,mc);
					return false;
				}
			}
			else if(mc[pos].Type==TokenType.isBlockKeyWord && mc[pos].TokenString=="ELSE")
			{
				if(mc[pos].CommandType==CommandType.isExtensiveCommand)
				{
					errlist.Add(new MacroErrorMsg(mc[pos].LineNo,mc[pos].Position,"C040012"));//ELSE 表达不正确。
					FindSplit(ref pos,mc);
					return false;
				}
				pos++;
				if(mc[pos].Type!=TokenType.isSplit)
				{
					errlist.Add(new MacroErrorMsg(mc[pos].LineNo,mc[pos].Position,"C040015"));//行末没有发现换行符。
					return false;
				}
				else
				{
					pos++;//跳过换行的回车符
					return true;
				}
			}
			else if(mc[pos].Type==TokenType.isBlockKeyWord && mc[pos].TokenString=="ENDIF")
			{
				if(mc[pos].CommandType==CommandType.isExtensiveCommand)
				{
					errlist.Add(new MacroErrorMsg(mc[pos].LineNo,mc[pos].Position,"C040014"));//ENDIF 语句没有与 IF 组成合法的语句。
					FindSplit(ref pos,mc);
					return false;
				}
				pos++;
				if(mc[pos].Type!=TokenType.isSplit)
				{
					errlist.Add(new MacroErrorMsg(mc[pos].LineNo,mc[pos].Position,"C040016"));//ENDIF 语句后面存在不合法的语句。
					return false;
				}
				else
				{
					pos++;//跳过换行的回车符
					return true;
				}
			}
			else if(mc[pos].Type==TokenType.isBlockKeyWord && mc[pos].TokenString=="FOR")
			{
				return For(ref pos,mc,errlist);
			}
			else if(mc[pos].Type==TokenType.isBlockKeyWord && mc[pos].TokenString=="NEXT")
			{
				// EffectiveNextCheck scans backward for the FOR this NEXT closes. Both failure
				// branches fall through to the shared skip below.
				if(EffectiveNextCheck(pos,mc))
				{
					pos++;//跳过NEXT
					//判断换行符是否存在
					if(mc[pos].Type != TokenType.isSplit)
					{
						errlist.Add(new MacroErrorMsg(mc[pos].LineNo,mc[pos].Position,"C040006")); //该命令后面缺少符号 “；”。
					}
					else
					{
						pos++;
						return true;
					}
				}
				else
				{
					errlist.Add(new MacroErrorMsg(mc[pos].LineNo,mc[pos].Position,"C010001"));//NEXT指令前面缺少FOR指令。
				}
			}
			else
			{
				errlist.Add(new MacroErrorMsg(mc[pos].LineNo,mc[pos].Position,"C000001"));//不正确的指令操作
			}
			// Shared exit for the NEXT failures and for an unrecognized first token (C000001).
			FindSplit(ref pos,mc);
			return false;
		}

		/// <summary>
		/// Checks 'tag = right side ;'. The right side is one of: a single operand, operand
		/// operator operand via Sum, a one- or two-argument keyword call, or a switch value '(ON)'
		/// or '(OFF)'. Example: for b = 1 ; the split follows the operand directly, so FindSplit
		/// moves pos past it and the line is accepted.
		/// </summary>
		bool Assign(ref int pos,MacroCollection mc,ArrayList errlist)
		{
			if(mc[pos].Type == TokenType.isTag)						//被赋值的对象
			{
				pos++;
				if(mc[pos].Type==TokenType.isOperationSymbol && mc[pos].TokenString=="=")
				{
					pos++;
					if (Operator(mc[pos]))
					{
						int next_pos = pos+1;
						if(mc[next_pos].Type==TokenType.isSplit)				//b=1;(最后一个参数选择None)
						{
							FindSplit(ref pos,mc);
							return true;
						}
						else						//b=1+1;(最后一个参数选择)
						{
							// Sum starts again at the first operand, since pos has not moved past
							// it.
							if(Sum(ref pos,mc,errlist))
							{
								return true;
							}
						}
					}
					else if(mc[pos].Type==TokenType.isKeyWordS)
					{
						if(KeywordSingle(ref pos,mc,errlist))
						{
							return true;
						}
					}
					else if(mc[pos].Type==TokenType.isKeyWordD)
					{
						if(KeywordDouble(ref pos,mc,errlist))
						{
							return true;
						}
					}
					else if(mc[pos].Type==TokenType.isOtherSymbol && mc[pos].TokenString=="(")
					{
						if(Switch(ref pos,mc,errlist))
						{
							return true;
						}
					}
					else
					{
						errlist.Add(new MacroErrorMsg(mc[pos].LineNo,mc[pos].Position,"C040001"));	//Assign 命令用法不正确。
						FindSplit(ref pos,mc);
					}
				}
				else
				{
					errlist.Add(new MacroErrorMsg(mc[pos].LineNo,mc[pos].Position,"C040001"));		//Assign 命令用法不正确。
					FindSplit(ref pos,mc);
				}
			}
			return false;
		}

		/// <summary>
		/// Accepts exactly '(', the text ON or OFF, ')', then the split. Each step that fails
		/// reports its own code before the line is skipped.
		/// </summary>
		bool Switch(ref int pos,MacroCollection mc,ArrayList errlist)
		{
			//判断开始的括号是否存在
			if(mc[pos].Type==TokenType.isOtherSymbol && mc[pos].TokenString=="(")
			{
				pos++;
				if(mc[pos].TokenString=="ON" || mc[pos].TokenString=="OFF")
				{
					pos++;
					if(mc[pos].Type==TokenType.isOtherSymbol && mc[pos].TokenString==")")
					{
						pos++;
						//符号判断
						if(mc[pos].Type==TokenType.isSplit)
						{
							pos++;
							return true;
						}
						else
						{
							errlist.Add(new MacroErrorMsg(mc[pos].LineNo,mc[pos].Position,"C040006")); //该命令后面缺少符号 “；”。
						}
					}
					else
					{
						errlist.Add(new MacroErrorMsg(mc[pos].LineNo,mc[pos].Position,"C030001")); //形式参数表中，缺少符号 “)”。
					}
				}
				else
				{
					errlist.Add(new MacroErrorMsg(mc[pos].LineNo,mc[pos].Position,"C040011")); //没有开关的参数值，函数的形式参数有错误。
				}
			}
			else
			{
				errlist.Add(new MacroErrorMsg(mc[pos].LineNo,mc[pos].Position,"C030002")); //形式参数表中，缺少符号 “(”。
			}
			FindSplit(ref pos,mc);
			return false;
		}

		/// <summary>
		/// Accepts operand, an operation symbol other than '=', operand, then the split. b = 1 + 2
		/// ; passes, while b = 1 = 2 ; fails at the second '=' with C040007.
		/// </summary>
		bool Sum(ref int pos,MacroCollection mc,ArrayList errlist)
		{
			if(Operator(mc[pos]))						//检查
			{
				pos++;
				if(mc[pos].Type==TokenType.isOperationSymbol && mc[pos].TokenString!="=")
				{
					pos++;
					if (Operator(mc[pos]))				//b=1+1;(最后一个参数选择)
					{
						pos++;
						//符号判断
						if(mc[pos].Type==TokenType.isSplit)
						{
							pos++;
							return true;
						}
						else
						{
							errlist.Add(new MacroErrorMsg(mc[pos].LineNo,mc[pos].Position,"C040006")); //该命令后面缺少符号 “；”。
						}
					}
					else
					{
						errlist.Add(new MacroErrorMsg(mc[pos].LineNo,mc[pos].Position,"C040003")); //Assign 命令的第二个操作数用法不正确。
					}
				}
				else
				{
					errlist.Add(new MacroErrorMsg(mc[pos].LineNo,mc[pos].Position,"C040007")); //Assign 命令的操作符用法不正确。
				}
			}
			else
			{
				errlist.Add(new MacroErrorMsg(mc[pos].LineNo,mc[pos].Position,"C040003")); //Assign 命令的第二个操作数用法不正确。
			}
			FindSplit(ref pos,mc);
			return false;
		}

		/// <summary>
		/// Accepts KEY ( operand ) followed by the split. The keyword may be typed isKeyWordS, as
		/// reached from Assign, or isKeyWordSS, as reached as a statement of its own.
		/// </summary>
		bool KeywordSingle(ref int pos,MacroCollection mc,ArrayList errlist)
		{
			if((mc[pos].Type==TokenType.isKeyWordS || mc[pos].Type==TokenType.isKeyWordSS))
			{
				pos++;
				if(mc[pos].Type==TokenType.isOtherSymbol && mc[pos].TokenString=="(")
				{
					pos++;
					if(Operator(mc[pos]))
					{
						pos++;
						if(mc[pos].Type==TokenType.isOtherSymbol && mc[pos].TokenString==")")
						{
							pos++;
							if(mc[pos].Type==TokenType.isSplit)
							{
								pos++;
								return true;
							}
							else
							{
								errlist.Add(new MacroErrorMsg(mc[pos].LineNo,mc[pos].Position,"C040006")); //该命令后面缺少符号 “；”。
							}
						}
						else
						{
							errlist.Add(new MacroErrorMsg(mc[pos].LineNo,mc[pos].Position,"C030001")); //形式参数表中，缺少符号 “)”。
						}
					}
					else
					{
						errlist.Add(new MacroErrorMsg(mc[pos].LineNo,mc[pos].Position,"C040003")); //Assign 命令的第二个操作数用法不正确。
					}
				}
				else
				{
					errlist.Add(new MacroErrorMsg(mc[pos].LineNo,mc[pos].Position,"C030002")); //形式参数表中，缺少符号 “(”。
				}
			}
			else
			{
				errlist.Add(new MacroErrorMsg(mc[pos].LineNo,mc[pos].Position,"C040009")); //使用了不熟悉的指令，请查看第二版使用手册。
			}

			FindSplit(ref pos,mc);

			return false;
		}

		/// <summary>
		/// Same shape as KeywordSingle but with two operands separated by ',': KEY ( a , b ) split.
		/// </summary>
		bool KeywordDouble(ref int pos,MacroCollection mc,ArrayList errlist)
		{
			if((mc[pos].Type==TokenType.isKeyWordD || mc[pos].Type==TokenType.isKeyWordSD))
			{
				pos++;
				if(mc[pos].Type==TokenType.isOtherSymbol && mc[pos].TokenString=="(")
				{
					pos++;
					if(Operator(mc[pos]))
					{
						pos++;
						if(mc[pos].Type==TokenType.isOtherSymbol && mc[pos].TokenString==",")
						{
							pos++;
							if(Operator(mc[pos]))
							{
								pos++;
								if(mc[pos].Type==TokenType.isOtherSymbol && mc[pos].TokenString==")")
								{
									pos++;
									if(mc[pos].Type==TokenType.isSplit)
									{
										pos++;
										return true;
									}
									else
									{
										errlist.Add(new MacroErrorMsg(mc[pos].LineNo,mc[pos].Position,"C040006")); //该命令后面缺少符号 “；”。
									}
								}
								else
								{
									errlist.Add(new MacroErrorMsg(mc[pos].LineNo,mc[pos].Position,"C030001")); //形式参数表中，缺少符号 “)”。
								}
							}
							else
							{
								errlist.Add(new MacroErrorMsg(mc[pos].LineNo,mc[pos].Position,"C040003")); //Assign 命令的第二个操作数用法不正确。
							}
						}
						else
						{
							errlist.Add(new MacroErrorMsg(mc[pos].LineNo,mc[pos].Position,"C030003")); //形式参数表中，缺少符号 “,”。
						}
					}
					else
					{
						errlist.Add(new MacroErrorMsg(mc[pos].LineNo,mc[pos].Position,"C040003")); //Assign 命令的第二个操作数用法不正确。
					}
				}
				else
				{
					errlist.Add(new MacroErrorMsg(mc[pos].LineNo,mc[pos].Position,"C030002")); //形式参数表中，缺少符号 “(”。
				}
			}
			else
			{
				errlist.Add(new MacroErrorMsg(mc[pos].LineNo,mc[pos].Position,"C040009")); //使用了不熟悉的指令，请查看第二版使用手册。
			}
			FindSplit(ref pos,mc);
			return false;
		}

		/// <summary>
		/// CALL is followed by one of two forms. The first is a single operand, which
		/// SystemCallCheck accepts as is, and then the split. The second is a name and '(': tokens
		/// up to ')' are skipped unchecked, and once ')' is found the rest of the line is skipped
		/// and accepted. A name without '(' falls through to the skip and returns false without
		/// adding an error.
		/// </summary>
		bool CallFn(ref int pos,MacroCollection mc,ArrayList errlist)
		{
			pos++;			//跳过CALL 关键字
			//判断Call 后面是两种情况之情况1:实参  情况2:函数名
			Token tk = mc[pos];
			if(tk.Type==TokenType.isTag || tk.Type==TokenType.isValue || tk.Type==TokenType.isFloat)
			{
				if(SystemCallCheck(mc[pos]))
				{
					pos++;
					if(mc[pos].Type==TokenType.isSplit)
					{
						pos++;
						return true;
					}
					else
					{
						errlist.Add(new MacroErrorMsg(mc[pos].LineNo,mc[pos].Position,"C040006")); //该命令后面缺少符号 “；”。
					}
				}
				else
				{
					errlist.Add(new MacroErrorMsg(mc[pos].LineNo,mc[pos].Position,"C040004")); //非合法的调用指令。
				}
			}
			else if(tk.Type==TokenType.isString)
			{
				pos++;
				if(mc[pos].TokenString=="(")
				{
					pos++;
					do
					{
						if(mc[pos].Type==TokenType.isSplit)break;
						else if(mc[pos].TokenString==")")break;
						else pos++;
					}while(true);
					if(mc[pos].TokenString==")")
					{
						FindSplit(ref pos,mc);
						return true;
					}
				}
			}
			else
			{
					errlist.Add(new MacroErrorMsg(mc[pos].LineNo,mc[pos].Position,"C040003")); //Assign 命令的第二个操作数用法不正确。
			}

			FindSplit(ref pos,mc);

			return false;
		}

		/// <summary>
		/// Handles a multi-line IF line. EffectiveIfCheck runs first and, on success, links this IF
		/// with its ENDIF; then the condition must end the line. On failure C040002 is reported at
		/// the IF token itself, after any error Condition added.
		/// </summary>
		bool If(ref int pos,MacroCollection mc,ArrayList errlist)
		{
			int old_pos = pos;
			if(EffectiveIfCheck(pos,mc) && Condition(ref pos,mc,errlist) && mc[pos].Type==TokenType.isSplit)
			{
				pos++;//跳过换行的回车符
				return true;
			}

			errlist.Add(new MacroErrorMsg(mc[old_pos].LineNo,mc[old_pos].Position,"C040002"));//IF 命令后面跟着非法语句

			FindSplit(ref pos,mc);

			return false;
		}

		/// <summary>
		/// Before the operand is examined, the FOR must have a matching NEXT further on. Then FOR
		/// operand split is required.
		/// </summary>
		bool For(ref int pos,MacroCollection mc,ArrayList errlist)
		{
			//判断NEXT是否存在
			if(!EffectiveForCheck(pos,mc))
			{
				errlist.Add(new MacroErrorMsg(mc[pos].LineNo,mc[pos].Position,"C010002"));//FOR 指令缺少与其配对的 NEXT 程序。
				FindSplit(ref pos,mc);
				return false;
			}

			pos++;

			//判断操作数是否存在
			if(Operator(mc[pos]))
			{
				pos++;
				//符号判断
				if(mc[pos].Type==TokenType.isSplit)
				{
					pos++;//跳过换行的回车符
					return true;
				}
				else
				{
					errlist.Add(new MacroErrorMsg(mc[pos].LineNo,mc[pos].Position,"C040006")); //该命令后面缺少符号 “；”。
				}
			}
			else
			{
				errlist.Add(new MacroErrorMsg(mc[pos].LineNo,mc[pos].Position,"C040003")); //Assign 命令的第二个操作数用法不正确。
			}

			FindSplit(ref pos,mc);

			return false;
		}

		/// <summary>
		/// Checks keyword ( operand condition-symbol operand ), starting with pos on the IF or
		/// ELSEIF token. The condition symbol is recognized from its text through the keyword
		/// manager. What may follow ')' depends on the keyword's CommandType: a multi-line IF or
		/// linked ELSEIF needs the split, a single-line IF needs any other token. In both cases pos
		/// is left on that token for the caller.
		/// </summary>
		bool Condition(ref int pos,MacroCollection mc,ArrayList errlist)
		{
			KeywordManager kwMgr = KeywordManager.GetKeywordManager;
			int old_pos=pos;					//保存 IF指针
			pos++;
			//判断开始的括号是否存在
			if(mc[pos].Type==TokenType.isOtherSymbol && mc[pos].TokenString=="(")
			{
				pos++;
				//检查第一个操作数是否运算符
				if(Operator(mc[pos]))
				{
					pos++;
					//判断是否是条件运算符
					if(kwMgr.PickSymbolOutInCode(mc[pos].TokenString)==TokenType.isConditionSymbol)
					{
						pos++;
						//检查第二个操作数是否运算符
						if(Operator(mc[pos]))
						{
							pos++;
							//判断结束的括号是否存在
							if(mc[pos].Type==TokenType.isOtherSymbol && mc[pos].TokenString==")")
							{
								pos++;
								if(mc[pos].Type==TokenType.isSplit && mc[old_pos].CommandType==CommandType.isMultipleIf)
								{
									return true;
								}
								else if(mc[pos].Type!=TokenType.isSplit && mc[old_pos].CommandType==CommandType.isSingleIf)
								{
									return true;
								}
								else
								{
										errlist.Add(new MacroErrorMsg(mc[pos].LineNo,mc[pos].Position,"C040006")); //该命令后面缺少符号 “；”。
								}
							}
							else
							{
								errlist.Add(new MacroErrorMsg(mc[pos].LineNo,mc[pos].Position,"C030001")); //形式参数表中，缺少符号 “)”。
							}
						}
						else
						{
							errlist.Add(new MacroErrorMsg(mc[pos].LineNo,mc[pos].Position,"C040003")); //Assign 命令的第二个操作数用法不正确。
						}
					}
					else
					{
						errlist.Add(new MacroErrorMsg(mc[pos].LineNo,mc[pos].Position,"C040010")); //在根据赋值语句所得的运算结果而判断的指令中，当前语句发现了错误的操作符。
					}
				}
				else
				{
					errlist.Add(new MacroErrorMsg(mc[pos].LineNo,mc[pos].Position,"C040003")); //Assign 命令的第二个操作数用法不正确。
				}
			}
			else
			{
				errlist.Add(new MacroErrorMsg(mc[pos].LineNo,mc[pos].Position,"C030002")); //形式参数表中，缺少符号 “(”。
			}

			FindSplit(ref pos,mc);

			return false;
		}

		/// <summary>
		/// A string-typed first token is read as a label definition, name ':' split.
		/// IdentifierSearch registered the label earlier, so only the shape is checked here.
		/// </summary>
		bool Identifier(ref int pos,MacroCollection mc,ArrayList errlist)
		{
			//初始化变量
			pos++;
			if(mc[pos].Type==TokenType.isOtherSymbol && mc[pos].TokenString==":")
			{
				pos++;
				if(mc[pos].Type==TokenType.isSplit)
				{
					pos++;//跳过换行的回车符
					return true;
				}
				else
				{
					errlist.Add(new MacroErrorMsg(mc[pos].LineNo,mc[pos].Position,"C040006")); //该命令后面缺少符号 “；”。
				}
			}
			else
			{
				errlist.Add(new MacroErrorMsg(mc[pos].LineNo,mc[pos].Position,"C000002")); //不正确的标识符
			}

			FindSplit(ref pos,mc);
			return false;
		}

		/// <summary>
		/// The target must be a label collected by IdentifierSearch from the whole script, so
		/// forward and backward jumps both pass. Then the split must follow.
		/// </summary>
		bool Goto(ref int pos,MacroCollection mc,ArrayList errlist)
		{
			if(mc[pos].Type==TokenType.isFlowControlKeyWord && mc[pos].TokenString=="GOTO")
			{
				pos++;			//跳过GOTO
				if(fIdentifierPool.Contains(mc[pos].TokenString))
				{
					pos++;
					if(mc[pos].Type==TokenType.isSplit)
					{
						pos++;//跳过换行的回车符
						return true;
					}
					else
					{
						errlist.Add(new MacroErrorMsg(mc[pos].LineNo,mc[pos].Position,"C040006")); //该命令后面缺少符号 “；”。
					}
				}
				else
				{
					errlist.Add(new MacroErrorMsg(mc[pos].LineNo,mc[pos].Position,"C000002")); //不正确的标识符
				}
			}
			FindSplit(ref pos,mc);
			return false;
		}

		/// <summary>
		/// An operand is a tag, value or float token; labels and keywords are not operands.
		/// </summary>
		bool Operator(Token tk)
		{
			if(tk.Type==TokenType.isTag || tk.Type==TokenType.isValue || tk.Type==TokenType.isFloat)return true;
			return false;
		}

		/// <summary>
		/// Moves pos to just past the next split token, or to Count if none remains. It serves as
		/// error recovery so the next statement starts at a line boundary. Count is checked before
		/// indexing, so this never reads past the end.
		/// </summary>
		void FindSplit(ref int pos,MacroCollection mc)
		{
			do
			{
				if(pos>=mc.Count)break;
				if(mc[pos].Type==TokenType.isSplit)
				{
					pos++;
					break;
				}
				pos++;
			}while(true);
		}

		/// <summary>
		/// Accepts every token, so a CALL with an operand is checked only for the split after it.
		/// </summary>
		bool SystemCallCheck(Token tk)
		{
			return true;
		}

		/// <summary>
		/// Applies the same checks as For: a matching NEXT ahead, then an operand and the split.
		/// </summary>
		bool SubBlock(ref int pos,MacroCollection mc,ArrayList errlist)
		{
			//判断NEXT是否存在
			if(!EffectiveForCheck(pos,mc))
			{
				errlist.Add(new MacroErrorMsg(mc[pos].LineNo,mc[pos].Position,"C010002"));//FOR 指令缺少与其配对的 NEXT 程序。
				FindSplit(ref pos,mc);
				return false;
			}

			pos++;

			//判断操作数是否存在
			if(Operator(mc[pos]))
			{
				pos++;
				//符号判断
				if(mc[pos].Type==TokenType.isSplit)
				{
					pos++;//跳过换行的回车符
					return true;
				}
				else
				{
					errlist.Add(new MacroErrorMsg(mc[pos].LineNo,mc[pos].Position,"C040006")); //该命令后面缺少符号 “；”。
				}
			}
			else
			{
				errlist.Add(new MacroErrorMsg(mc[pos].LineNo,mc[pos].Position,"C040003")); //Assign 命令的第二个操作数用法不正确。
			}

			FindSplit(ref pos,mc);

			return false;
		}

		/// <summary>
		/// Counts FOR and NEXT forward from pos, which callers leave on the FOR, so the counter
		/// starts at 1. Returns true when the count comes back to 0, and false on a NEXT with no
		/// open FOR or at the end. Example: FOR, FOR, NEXT, NEXT give 1, 2, 1, 0 and succeed at the
		/// second NEXT. Tokens are matched by text only.
		/// </summary>
		bool EffectiveForCheck(int pos,MacroCollection mc)
		{
			int for_counter = 0;

			//计算是否有FOR和NEXT的配对
			do
			{
				if(mc[pos].TokenString=="FOR")
				{
					for_counter ++;
				}
				else if(mc[pos].TokenString=="NEXT")
				{
					if(for_counter>0)
					{
						for_counter --;
					}
					else
					{
						return false;
					}

					if(for_counter==0)return true;
				}

				pos ++;

			}while(pos<mc.Count);

			return false;
		}

		/// <summary>
		/// Mirror of EffectiveForCheck. It scans backward from a NEXT, counting NEXT up and FOR
		/// down until the count reaches 0.
		/// </summary>
		bool EffectiveNextCheck(int pos,MacroCollection mc)
		{
			int for_counter = 0;

			//计算是否有FOR和NEXT的配对
			do
			{
				if(mc[pos].TokenString=="NEXT")
				{
					for_counter ++;
				}
				else if(mc[pos].TokenString=="FOR")
				{
					if(for_counter>0)
					{
						for_counter --;
					}
					else
					{
						return false;
					}

					if(for_counter==0)return true;
				}

				pos --;

			}while(pos>=0);

			return false;
		}

		/// <summary>
		/// Classifies one IF by what follows its condition. After IF and '(' it walks to the first
		/// ')' and looks at the next token. If that token's text is "\n", the IF is marked
		/// isMultipleIf and 1 is returned; anything else marks it isSingleIf and returns 0. It
		/// returns -1 and leaves CommandType unchanged when '(' is missing or a "\n" comes before
		/// any ')'.
		/// </summary>
		int MultIfCheck(int pos,MacroCollection mc,ArrayList errlist)
		{
			bool ret_val = false;
			int old_pos = pos;
			if(mc[pos].TokenString=="IF")
			{
				pos ++;
				if(mc[pos].TokenString=="(")
				{
					pos ++;
					do
					{
						if(mc[pos].TokenString==")")
						{
							ret_val = true;
						}
		
						if(ret_val==true)
						{
							pos ++;
							//判断语句是否换行
							if(mc[pos].TokenString=="\n")
							{
								mc[old_pos].CommandType = CommandType.isMultipleIf;
								return 1;
							}
							{
								mc[old_pos].CommandType = CommandType.isSingleIf;
								return 0;
							}

						}

						if(mc[pos].TokenString=="\n")
						{
							break;
						}
					
						pos ++;
					}while(true);
				}
			}

			return -1;
		}

		/// <summary>
		/// Scans forward from a multi-line IF, counting multi-line IFs up and every ENDIF down. The
		/// ENDIF that brings the count to 0 is accepted only while still isExtensiveCommand. It is
		/// then marked isMultipleIf and the two tokens store each other's index in BlockTokenPos,
		/// which lets CodeLine accept that ENDIF later. Returns false if no such ENDIF is found.
		/// </summary>
		bool EffectiveIfCheck(int pos,MacroCollection mc)
		{
			int old_pos = pos;
			int if_counter = 0;

			//计算是否有IF和ENDIF的配对
			do
			{
				if(mc[pos].TokenString=="IF")
				{
					if(mc[pos].CommandType==CommandType.isMultipleIf)
						if_counter ++;
				}
				else if(mc[pos].TokenString=="ENDIF")
				{
					if_counter --;
					if(if_counter==0 && mc[pos].CommandType==CommandType.isExtensiveCommand)
					{
						mc[pos].CommandType = CommandType.isMultipleIf;
						mc[pos].BlockTokenPos = old_pos;
						mc[old_pos].BlockTokenPos = pos;

						return true;
					}
				}

				pos ++;

			}while(pos<mc.Count);

			return false;
		}

		/// <summary>
		/// Checks one multi-line IF block and returns the index where the scan stopped: its ENDIF,
		/// an offending ELSEIF, or Count. Nested multi-line IFs go to a recursive call, so every
		/// ELSEIF and ELSE seen at if_counter 1 belongs to this IF. Each such ELSE is marked and
		/// linked at once; ELSEIF positions are linked only when the ENDIF is reached. An ELSEIF
		/// after an ELSE, or more than one ELSE, clears chk and adds an error.
		/// </summary>
		int IfBlockCheck(ref bool chk,int pos,MacroCollection mc,ArrayList errlist)
		{
			int if_counter = 0;
			int old_pos = pos;
			int else_counter = 0;
			bool else_exist = false;
			int last_else = 0;

			ArrayList arrElseIfPos = new ArrayList();

			//计算是否有IF和ENDIF的配对
			do
			{
				if(mc[pos].TokenString=="IF")
				{
					if(mc[pos].CommandType==CommandType.isMultipleIf)
					{
						if(if_counter==0)
						{
							if_counter ++;
						}
						else
						{
							// The recursive call leaves pos on the inner ENDIF. The pos++ below
							// moves past it, so this level does not count that ENDIF.
							pos = IfBlockCheck(ref chk,pos,mc,errlist);
						}
					}
				}
				else if(mc[pos].TokenString=="ELSEIF")
				{
					if(if_counter==1 && mc[pos].CommandType==CommandType.isExtensiveCommand)
					{
						arrElseIfPos.Add(pos);
						if(else_exist)//存在else不能存在elseif
						{
							errlist.Add(new MacroErrorMsg(pos,pos,"C040013"));//ELSEIF 要求必须配合 IF 指令一起使用。
							chk = false;
							break;
						}
					}
				}
				else if(mc[pos].TokenString=="ELSE")
				{
					if(if_counter==1 && mc[pos].CommandType==CommandType.isExtensiveCommand)
					{
						last_else = pos;
						mc[pos].CommandType = CommandType.isMultipleIf;
						mc[pos].BlockTokenPos = old_pos;
						else_counter ++;
						else_exist = true;
					}
				}
				else if(mc[pos].TokenString=="ENDIF")
				{
					if_counter --;
					if(if_counter==0)
					{
						foreach(int i in arrElseIfPos)
						{
							mc[i].CommandType = CommandType.isMultipleIf;
							mc[i].BlockTokenPos = old_pos;
						}

						if(else_counter>1)
						{
							// Reported at the last ELSE; the ELSEIF marks above have already been
							// applied.
							errlist.Add(new MacroErrorMsg(last_else,last_else,"C040012"));
							chk = false;
							break;
						}
						break;
					}
				}

				pos ++;

			}while(pos<mc.Count);

			return pos;
		}
	}
}
