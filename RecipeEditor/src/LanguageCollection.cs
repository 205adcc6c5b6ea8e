/*
 * Holds language entries and finds them by ID or by code through a linear search that returns the
 * first match, or null.
 */
using System.Collections;
using Vallera.AnalyseRPFile.Define;

namespace Vallera.AnalyseRPFile
{
	public class LanguageCollection : CollectionBase
	{
		public LanguageCollection()
		{
		}

		public LanguageStructure this[int langID]
		{
			get
			{
				foreach(LanguageStructure temp in this.InnerList)
				{
					if(temp.ID == langID)
					{
						return temp;
					}
				}
				return null;
			}
			// Replaces the first entry with that ID; if there is none, nothing is added.
			set
			{
				int i = 0;
				foreach(LanguageStructure temp in this.InnerList)
				{
					if(temp.ID == langID)
					{
						this.InnerList[i] = value;
						break;
					}
					i++;
				}
			}
		}

		public LanguageStructure this[string langCode]
		{
			get
			{
				foreach(LanguageStructure temp in this.InnerList)
				{
					if(temp.LangCode == langCode)
					{
						return temp;
					}
				}
				return null;
			}
			set
			{
				int i = 0;
				foreach(LanguageStructure temp in this.InnerList)
				{
					if(temp.LangCode == langCode)
					{
						this.InnerList[i] = value;
						break;
					}
					i++;
				}
			}
		}

		/// <summary>
		/// Duplicates are allowed; lookups then see only the earliest.
		/// </summary>
		public void Add(LanguageStructure Language)
		{
			this.InnerList.Add(Language);
		}

		public void AddRange(LanguageStructure[] Languages)
		{
			this.InnerList.AddRange(Languages);
		}
	}
}
