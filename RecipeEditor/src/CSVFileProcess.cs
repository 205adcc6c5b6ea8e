/*
 * Converts a recipe list to and from tab-separated text. Saving writes a header of Name plus the
 * quoted element names, then one row per record with values formatted by CheckDotPosition and
 * quoted, as UTF-16. Loading reads big5 text and detects the quote and separator characters from
 * the lines. It then splits each line into fields and rebuilds the elements from the header and
 * the records from the other rows.
 */
using System;
using System.IO;
using System.Collections;
using System.Text;
using Vallera.AnalyseRPFile.Define;

namespace Vallera.AnalyseRPFile
{
	public class CSVFileProcess
	{
		public CSVFileProcess()
		{
		}

		#region Encode Method/Property/....

		/// <summary>
		/// Turns control characters into spaces, doubles each quote and wraps the text in quotes,
		/// so a"b becomes "a""b". After an insert, i and l both advance so the loop steps past the
		/// pair and still reaches the end.
		/// </summary>
		static private string GetEncodeText(string text)
		{
			StringBuilder sb = new StringBuilder(text);
			for(int i=0,l=sb.Length;i<l;i++)
			{
				if(char.IsControl(sb[i]))
				{
					sb[i] = ' ';
				}
				if(sb[i] == '\"')
				{
					sb.Insert(i,"\"");
					i++;
					l++;
				}
			}
			sb.Insert(0,'\"');
			sb.Append('\"');
			return sb.ToString();
		}

		/// <summary>
		/// Gives Name, unquoted, then a tab and each quoted element name. Because s starts
		/// non-empty, every element gets a leading tab.
		/// </summary>
		static private string GetEncodeLineText(ElementCollection Elements)
		{
			string s = "Name";
			foreach(ElementStructure element in Elements)
			{
				if(s != "")
				{
					s += '\t';
				}
				s += GetEncodeText(element.ElementName);
			}
			return s;
		}

		/// <summary>
		/// Values are paired with elements by position, so each value uses the DotPosition of the
		/// element at its index.
		/// </summary>
		static private string GetEncodeLineText(ElementCollection element,RecordStructure record)
		{
			string s = record.DataName;
			int i = 0;
			foreach(object o in record.Values)
			{
				s += '\t';
				s += GetEncodeText(CheckDotPosition(o,element[i].DotPosition).ToString());
				i++;
			}
			return s;
		}
		#endregion Encode Method/Property/....

		#region Decode Method/Property/...

		/// <summary>
		/// Reads every line, empty ones included. Until both characters are known, each non-empty
		/// line is checked, and only a character still zero is filled, so the first line that
		/// yields one decides it.
		/// </summary>
		static private ArrayList GetLineList(StreamReader reader,ref char TitleChar,ref char CarveChar)
		{
			ArrayList lines = new ArrayList();
			string s = null;
			char tmptitle = new char();
			char tmpcarve = new char();
			do
			{
				s = reader.ReadLine();
				if(s != null)
				{
					lines.Add(s);
					if(s != "")
					{
						if(TitleChar == (char)0 || CarveChar == (char)0)
						{
							GetTextAndCarveChar(s,ref tmptitle,ref tmpcarve);
							if(tmptitle != 0)
							{
								TitleChar = tmptitle;
							}
							if(tmpcarve != 0)
							{
								CarveChar = tmpcarve;
							}
						}
					}
				}
			}while(s != null);

			return lines;
		}

		/// <summary>
		/// If the line starts with a symbol below U+0100, that symbol is the quote. The separator
		/// is then the first character that follows an even count of quotes and is not a quote, so
		/// a quoted x, a tab and a quoted y give the tab. Otherwise the first such symbol is the
		/// separator and the first piece-opening symbol after splitting is the quote, so Name, a
		/// tab and a quoted Temp give tab and the double quote.
		/// </summary>
		static private void GetTextAndCarveChar(string CheckText,ref char TextChar,ref char CarveChar)
		{
			char tmpText = CheckText[0];
			char tmpCarve = (char)0;

			if(tmpText == CarveChar)
			{
				foreach(char temp in CheckText)
				{
					if(temp != CarveChar)
					{
						tmpText = temp;
						break;
					}
				}
			}

			if(char.IsLetterOrDigit(tmpText) || (((int)tmpText & 0xff00) != 0))
			{
				tmpText = (char)0;
			}

			if(tmpText != (char)0)
			{
				int i =0;
				for(int j=0;j < CheckText.Length;j++)
				{
					if(CheckText[j] == tmpText)
					{
						i++;
					}
					if(i%2 == 0 && j+1 < CheckText.Length && CheckText[j+1] != tmpText)
					{
						tmpCarve = CheckText[j+1];
						break;
					}
				}
			}
			else
			{
				foreach(char temp in CheckText)
				{
					if(!char.IsLetterOrDigit(temp) && (((int)temp & 0xff00) == 0))
					{
						tmpCarve = temp;
						break;
					}
				}
				if(tmpCarve == 0)
				{
					return;
				}

				string[] strarray = CheckText.Split(tmpCarve);
				foreach(string stemp in strarray)
				{
					if(stemp != "" && !char.IsLetterOrDigit(stemp[0]) && (((int)stemp[0] & 0xff00) == 0))
					{
						tmpText = stemp[0];
						break;
					}
				}
			}

			if(tmpText != TextChar && TextChar == 0)
			{
				TextChar = tmpText;
			}

			if(tmpCarve != CarveChar && CarveChar == 0)
			{
				CarveChar = tmpCarve;
			}
		}

		/// <summary>
		/// A piece that starts with the quote is complete once IsLastTextChar holds; otherwise
		/// later pieces are appended with the separator until it does. A quoted field still open at
		/// the line end is not added.
		/// </summary>
		static private ArrayList DecodeLineText(string LineText,char TitleChar,char CarveChar)
		{
			bool IsContinue = true;
			string unTestString = null;
			ArrayList fields = new ArrayList();
			foreach(string Status in LineText.Split(CarveChar))
			{
				if(IsContinue)
				{
					if(Status.StartsWith(TitleChar.ToString(),StringComparison.Ordinal))
					{

						if(IsLastTextChar(Status,TitleChar))
						{
							fields.Add(GetRightText(Status,TitleChar));
						}
						else
						{
							unTestString = Status;
							IsContinue = false;
						}
					}
					else
					{
						fields.Add(Status);
					}
				}
				else
				{
					unTestString += CarveChar + Status;
					if(IsLastTextChar(unTestString,TitleChar))
					{
						fields.Add(GetRightText(unTestString,TitleChar));
						unTestString = null;
						IsContinue = true;
					}
				}
			}
			return fields;
		}

		/// <summary>
		/// True when the text ends with the quote and holds an even number of them, as "a""b" with
		/// four does.
		/// </summary>
		static private bool IsLastTextChar(string CheckText,char TextChar)
		{
			if(CheckText == "")
			{
				return false;
			}

			if(CheckText.IndexOf(TextChar,CheckText.Length -1) == -1)
			{
				return false;
			}

			int i = 0;
			foreach(char temp in CheckText)
			{
				if(temp == TextChar)
				{
					i++;
				}
			}
			if(i%2 == 0)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Strips the outer quotes, then turns each doubled quote into one: inner a""b keeps a and
		/// one quote, skips the second quote and appends b.
		/// </summary>
		static private string GetRightText(string CheckText,char TextChar)
		{
			string TempString = CheckText.Substring(1,CheckText.Length -2);
			if(TempString.IndexOf(TextChar) == -1)
			{
				return TempString;
			}

			string Str = null;
			do
			{
				Str += TempString.Substring(0,TempString.IndexOf(TextChar)+1);
				TempString = TempString.Substring(TempString.IndexOf(TextChar) + 2,TempString.Length - TempString.IndexOf(TextChar) -2 );
				if(TempString.IndexOf(TextChar) == -1)
				{
					Str += TempString;
				}

			}while(TempString.IndexOf(TextChar) != -1);
			return Str;
		}

		/// <summary>
		/// Puts a point DotPosition digits from the right and trims trailing zeros and a trailing
		/// point. With 2, 1234 gives 12.34, 1200 gives 12, 5 gives 0.05 and 0 gives 0. A
		/// DotPosition of 0 or text already holding a point returns the original object.
		/// </summary>
		static public object CheckDotPosition(object Value,int DotPosition)
		{
			if(DotPosition == 0)
			{
				return Value;
			}

			if(Value.ToString().IndexOf(".") != -1)
			{
				return Value;
			}


			string RtnValue = null;
			int dotIndex = Value.ToString().Length - DotPosition;
			if(dotIndex>0)
			{
				RtnValue = Value.ToString().Insert(dotIndex,".");
			}
			else
			{
				int zeroCount = -dotIndex + 1;
				RtnValue = Value.ToString();
				for(int i=0;i<zeroCount;i++)
				{
					RtnValue = RtnValue.Insert(0,"0");
				}
				RtnValue = RtnValue.Insert(1,".");
			}
			
			// Trimming stops at the point, so zeros left of it survive: 1000 gives 10.00, then 10.
			while(RtnValue[RtnValue.Length - 1] == '0' || RtnValue[RtnValue.Length - 1] == '.')
			{
				if(RtnValue[RtnValue.Length -1] == '.')
				{
					RtnValue = RtnValue.Remove(RtnValue.Length -1 ,1);
					break;
				}
				if(RtnValue.Length -1 == 0)
				{
					break;
				}
				RtnValue = RtnValue.Remove(RtnValue.Length -1 ,1);
			}
			return RtnValue;
		}
		#endregion Decode Method/Property/...

		/// <summary>
		/// Closes both the writer and the given stream.
		/// </summary>
		static public void SaveToCSVFile(Stream stream,ListStructure list)
		{
			
			
			StreamWriter SW = new StreamWriter(stream,Encoding.Unicode);

			SW.WriteLine(GetEncodeLineText(list.Element));
			foreach(RecordStructure temp in list.Record)
			{
				SW.WriteLine(GetEncodeLineText(list.Element,temp));
			}

			SW.Close();
			stream.Close();
		}

		/// <summary>
		/// Returns null unless the first line's first field is Name, so an empty first line fails
		/// too. Every later line, empty ones included, becomes a record with string values and
		/// Index left as Guid.Empty.
		/// </summary>
		static public ListStructure LoadFromCSVFile(Stream stream)
		{
			char Title= (char)0;
			char Carve = (char)0;

			Encoding encoding = Encoding.GetEncoding("big5");
			StreamReader reader = new StreamReader(stream,encoding);
			ArrayList TextList = GetLineList(reader,ref Title,ref Carve);
			ListStructure list = new ListStructure();
			int indexNo = 0;
			foreach(string line in TextList)
			{
				ArrayList fields = DecodeLineText(line,Title,Carve);
				if(indexNo == 0 && (string)fields[0] != "Name")
				{
					return null;
				}
				if(fields.Count != 0)
				{
					if((string)fields[0] == "Name" && indexNo == 0)
					{
						for(int i = 1; i < fields.Count; i++)
						{
							ElementStructure element = new ElementStructure();
							element.ElementName = (string)fields[i];
							list.Element.Add(element);
						}
					}
					else
					{
						RecordStructure record = new RecordStructure();
						record.DataName = (string)fields[0];
						for(int i = 1;i < fields.Count;i++)
						{
							record.Values.Add(fields[i]);
						}
						list.Record.Add(record);
					}
	                indexNo++;
				}
			}
			reader.Close();
			return list;
		}
	}
}
