/*
 * Tool box catalog entry. Clone copies the ID and Name references and gives each tool its own
 * clone.
 */
using System;

namespace Vallera.DalmeRio.ToolBox
{
	public class CatalogInformation : ICloneable
	{
		public	string						ID;
		public	string						Name;
		public	ToolBoxInformation[]	Tools;

		public CatalogInformation()
		{
		}

		public object Clone()
		{
			CatalogInformation	c = new CatalogInformation();

			c.ID = ID;
			c.Name = Name;
			// Tools must not be null, or Clone fails.
			c.Tools = new ToolBoxInformation[Tools.Length];
			for(int	i = 0; i < Tools.Length; i++)
				c.Tools[i] = (ToolBoxInformation) Tools[i].Clone();

			return (c);
		}
	}
}
