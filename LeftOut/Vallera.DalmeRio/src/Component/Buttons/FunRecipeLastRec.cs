/*
 * Holds the settings for a button function that reads a recipe's last record. The nested parameter
 * bag exposes four properties: table type, table variable ID, table ID and record variable ID.
 * Each one reads and writes an entry in the shared mProperty map under its own name, and
 * PropRecipeDataSource fetches the bag through Get.
 */
using System;
using System.Resources;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Service;

namespace Vallera.DalmeRio.Component.Buttons
{
	/// <summary>
	/// Recipe Last 
	/// </summary>
	public class FunRecipeLastRec : Function {
		#region Property 
		public class ParamRecipeLastRecordSource : StructParameterBase {

			/// <summary>
			/// The editor panel stores its combo box's selected index here, so 0 means constant and
			/// 1 means variable.
			/// </summary>
			public int TableType {
				get {
					// Each getter converts the stored object back and passes a fallback: 0 for the
					// int properties, Guid.Empty for the Guid ones.
					return BaseUtils.ParseToInt(mProperty["TableType"], 0);
				}
				set {
					mProperty["TableType"] = value;
				}
			}
			public Guid TableVarID {
				get {
					return BaseUtils.ParseToGuid(mProperty["TableVarID"], Guid.Empty);
				}
				set {
					mProperty["TableVarID"] = value;
				}
			}
			public int TableID {
				get {
					return BaseUtils.ParseToInt(mProperty["TableID"], 0);
				}
				set {
					mProperty["TableID"] = value;
				}
			}
			public Guid RecordVarID {
				get {
					return BaseUtils.ParseToGuid(mProperty["RecordVarID"], Guid.Empty);
				}
				set {
					mProperty["RecordVarID"] = value;
				}
			}

			
		}
		
		/// <summary>
		/// Record Source  Recipe 自動對接
		/// </summary>
		public ParamRecipeLastRecordSource PropRecipeDataSource { get { return Get<ParamRecipeLastRecordSource>(); } }
		

		#endregion Property 
	}
}
