/*
 * Holds one named cycle period with a comment and a Guid; instances sort by period.
 */
using System;

namespace Vallera.DalmeRio.Project.F7000
{
	public class CycleData : System.IComparable
	{
		#region Fields
		private uint fCycle;
		private Guid fId;
		private bool fDefCycleData;
		private string fName = "";
		private string fCommentaries = "";

		#endregion

		#region Properties
		public uint CycleTime
		{
			get { return fCycle; }
			set
			{
				// A value above 3600000 is ignored and the previous period stays.
				if (value <= 3600000)
				{
					fCycle = value;
				}
			}
		}
		public string Name
		{
			get { return fName; }
			set { fName = value; }
		}
		public string Commentaries
		{
			get { return fCommentaries; }
			set { fCommentaries = value; }
		}
		public Guid Id
		{
			get { return fId; }
			set
			{
				// An instance built as the default cycle keeps its Id once constructed, so later
				// assignments are ignored.
				if (!fDefCycleData)
					fId = value;
			}
		}
		public bool DefCycleData
		{
			get { return fDefCycleData; }
		}

		#endregion

		#region Methods
		public CycleData CloneMe()
		{
			// The copy gets an empty Id and is never marked as default, even when the original is.
			CycleData Result = new CycleData();
			Result.Id = Guid.Empty;
			Result.fName = this.fName;
			Result.fCycle = this.fCycle;
			Result.fCommentaries = this.fCommentaries;
			return Result;
		}
		#endregion

		#region Constructor

		public CycleData()
		{
			fId = Guid.Empty;
		}
		public CycleData(bool setdef) : this()
		{
			fDefCycleData = setdef;
		}

		#endregion

		#region ToString
		public override string ToString()
		{
			return fName;
		}
		#endregion
		#region IComparable 成員

		public int CompareTo(object obj)
		{
			// Sorts ascending by CycleTime; a non-CycleData argument throws InvalidCastException,
			// and null throws NullReferenceException.
			CycleData tagobj = (CycleData)obj;
			if (tagobj.CycleTime > this.CycleTime)
				return -1;
			else if (tagobj.CycleTime < this.CycleTime)
				return 1;
			else return 0;
		}

		#endregion
	}
}
