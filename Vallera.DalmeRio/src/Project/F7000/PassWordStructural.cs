using System;

namespace Vallera.DalmeRio.Project.F7000
{
	/// <summary>
	/// One account of the panel: a password and the authority level (Power) it grants.
	/// </summary>
	[Serializable]
	public class PassWordStructural
	{
		public Guid ID=Guid.Empty;
		public string PassWord="";
		public int Power=0;

		public PassWordStructural()
		{
			this.ID = Guid.NewGuid();
		}

		public void AssignTo(PassWordStructural source)
		{
			source.ID=this.ID;
			source.PassWord=this.PassWord;
			source.Power=this.Power;
		}

		public PassWordStructural Clone()
		{
			PassWordStructural p=new PassWordStructural();
			this.AssignTo(p);
			return p;
		}
	}
}
