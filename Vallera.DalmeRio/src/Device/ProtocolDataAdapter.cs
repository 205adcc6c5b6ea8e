/*
 * Answers cascading lookups over a protocol map loaded from an embedded XML resource. Callers
 * narrow step by step from manufacturer to series, model (the CPU column), link and finally
 * protocol, passing the earlier choices back as filter values. All instances share one static data
 * set, which the first constructor loads. The string lookups drop entries that differ only in case
 * and keep the first spelling seen. The last step turns protocol names into controller objects.
 */
using System;
using System.Data;
using System.Collections;
using System.IO;
namespace Vallera.DalmeRio.Device
{

	public class ProtocolDataAdapter
	{
		/// <summary>
		/// Shared by every instance; it stays null until the first constructor call.
		/// </summary>
		static private Controller.ProtocolDataSet _dataSet=null;
		public ProtocolDataAdapter()
		{
			// Later instances reuse the data set already loaded rather than reading the resource
			// again.
			if(_dataSet==null)
			{
				InitDataSet();
			}
		}

		private void InitDataSet()
		{
			Stream stream=GetType().Assembly.GetManifestResourceStream("Controller.Protocol.xml");
			_dataSet=new Controller.ProtocolDataSet();
			_dataSet.ReadXml(stream);
			stream.Close();
		}

		/// <summary>
		/// Doubles single quotes so a value can sit inside a quoted literal of a DataTable filter,
		/// e.g. A'B becomes A''B; null becomes "", which matches only empty column values.
		/// </summary>
		private static string EscapeFilterValue(string value)
		{
			if(value==null)
			{
				return "";
			}
			return value.Replace("'","''");
		}

		public string[] GetManufacturer()
		{
			Hashtable ht=new Hashtable();
			ArrayList al=new ArrayList();
			DataView dv=new DataView(_dataSet.ProtocolMap);
			
			foreach(Controller.ProtocolDataSet.ProtocolMapRow row in _dataSet.ProtocolMap.Rows)   
			{
				// Duplicates are detected in upper case, so "Abc" and "ABC" give one entry with
				// whichever spelling came first.
				if(!ht.ContainsKey(row.Manufacturer.ToUpper()))
				{
					ht.Add(row.Manufacturer.ToUpper(),null);
					al.Add(row.Manufacturer);
				}
				
			}
			ht.Clear();
			// Manufacturers are sorted here with the default comparer; the later lookups instead
			// take their order from the Select sort column.
			al.Sort();
			return (string[])al.ToArray(typeof(string));
		}

		public string[] GetSeries(string manufacturer)
		{
			Hashtable ht=new Hashtable();
			ArrayList al=new ArrayList();
			string sql="manufacturer='"+EscapeFilterValue(manufacturer)+"'";
			// Rows come back sorted by Series, so the list keeps that order after duplicates are
			// dropped.
			Controller.ProtocolDataSet.ProtocolMapRow[] rows=(Controller.ProtocolDataSet.ProtocolMapRow[])_dataSet.ProtocolMap.Select(sql,"Series");
			foreach(Controller.ProtocolDataSet.ProtocolMapRow row in rows)
			{
				if(!ht.ContainsKey(row.Series.ToUpper()))
				{
					ht.Add(row.Series.ToUpper(),null);
					al.Add(row.Series);
				}
				
			}
			ht.Clear();
			return (string[])al.ToArray(typeof(string));
		}

		public string[] GetModels(string manufacturer,string series)
		{
			Hashtable ht=new Hashtable();
			ArrayList al=new ArrayList();
			string sql="manufacturer='"+EscapeFilterValue(manufacturer)+"' AND Series='"+EscapeFilterValue(series)+"'";
			Controller.ProtocolDataSet.ProtocolMapRow[] rows=(Controller.ProtocolDataSet.ProtocolMapRow[])_dataSet.ProtocolMap.Select(sql,"CPU");
			foreach(Controller.ProtocolDataSet.ProtocolMapRow row in rows)
			{
				if(!ht.ContainsKey(row.CPU.ToUpper()))
				{
					ht.Add(row.CPU.ToUpper(),null);
					al.Add(row.CPU);
				}
				
			}
			ht.Clear();
			return (string[])al.ToArray(typeof(string));
		}

		public string[] GetLinks(string manufacturer,string series,string model)
		{
			Hashtable ht=new Hashtable();
			ArrayList al=new ArrayList();
			string sql="manufacturer='"+EscapeFilterValue(manufacturer)+"' AND Series='"+EscapeFilterValue(series)+"' AND CPU='"+EscapeFilterValue(model)+"'";
			Controller.ProtocolDataSet.ProtocolMapRow[] rows=(Controller.ProtocolDataSet.ProtocolMapRow[])_dataSet.ProtocolMap.Select(sql,"Link");
			foreach(Controller.ProtocolDataSet.ProtocolMapRow row in rows)
			{
				if(!ht.ContainsKey(row.Link.ToUpper()))
				{
					ht.Add(row.Link.ToUpper(),null);
					al.Add(row.Link);
				}
				
			}
			ht.Clear();
			return (string[])al.ToArray(typeof(string));
		}

		public IController[] GetProtocols(string manufacturer,string series,string model,string link)
		{
			Hashtable ht=new Hashtable();
			ArrayList al=new ArrayList();
			string sql="manufacturer='"+EscapeFilterValue(manufacturer)+"' AND Series='"+EscapeFilterValue(series)+"' AND CPU='"+EscapeFilterValue(model)+"' AND Link='"+EscapeFilterValue(link)+"'";
			Controller.ProtocolDataSet.ProtocolMapRow[] rows=(Controller.ProtocolDataSet.ProtocolMapRow[])_dataSet.ProtocolMap.Select(sql,"Protocol");
			foreach(Controller.ProtocolDataSet.ProtocolMapRow row in rows)
			{
				// Protocol names are compared exactly, with case kept, unlike the string lookups
				// above.
				if(!ht.ContainsKey(row.Protocol))
				{
					IController c=Vallera.DalmeRio.Device.ControllerManager.Controller.GetController(row.Protocol);
					// A protocol name for which GetController returns null is left out of the
					// result and is not recorded as seen.
					if(c!=null)
					{
						ht.Add(row.Protocol,c);
						al.Add(c);
					}
				}
				
			}
			ht.Clear();
			return (IController[])al.ToArray(typeof(IController));
		}

	}
}
