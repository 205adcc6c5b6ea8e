/*
 * A token that carries a block end position and a table from integer keys to other tokens. AddPos
 * uses Hashtable.Add, so adding the same key twice throws ArgumentException, and GetPos returns
 * null for a key never added.
 */
using System.Collections;

namespace Vallera.DalmeRio
{
	/// <summary>
	/// ConditionToken 的摘要描述。
	/// </summary>
	public class ConditionToken:Token
	{
		private int fBlockEndPos;
		private Hashtable IFBlockData;
		public ConditionToken(string tstr,int lineno, int pos):base(tstr,lineno, pos)
		{
			this.IFBlockData = new Hashtable();
		}

		public void AddPos(int block_data, Token tk)
		{
			this.IFBlockData.Add(block_data, tk);
		}

		public Token GetPos(int pos)
		{
			if(this.IFBlockData.ContainsKey(pos))return (Token)this.IFBlockData[pos];
			return null;
		}

		public int BlockEndPos
		{
			get{return this.fBlockEndPos;}
			set{this.fBlockEndPos = value;}
		}
	}
}
