/*
 * Reads the common part of a compiled component back from a binary stream into an SF_Component,
 * after the base class has read its own data. Every field is a 32-bit value read in a fixed order.
 * Each variable reference arrives as an index that the GetTag helpers resolve against the
 * "VarTable" table of the resource DataSet. Subclasses call this OnUncompiler first and then keep
 * reading their own fields from the same stream position, so the field order here decides where
 * every subclass's data starts.
 */
using System;
using System.Data;
using System.IO;

using Vallera.DalmeRio;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Compiler;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Project;

namespace Vallera.DalmeRio.Compiler
{
	public class SF_ComponentUncompiler : BaseComponentUncompiler
	{
		const int _Version = 1000;
		const int _ID = 16;

		public SF_ComponentUncompiler()
		{
			
		}

		/// <summary>
		/// Finds the VarTable row whose Index column equals index and returns its Guid column. For
		/// index 5 the filter is "Index=5". If several rows match, the first one is used. If none
		/// match, Guid.Empty is returned, so the property ends up with no tag.
		/// </summary>
		protected System.Guid GetTagGuid(int index, DataSet resData)
		{
			DataTable table = resData.Tables["VarTable"];
			DataRow[] rows = table.Select("Index=" + index.ToString());
			if(rows.Length == 0)
			{
				return Guid.Empty;
			}
			return new Guid((string)rows[0]["Guid"]);
		}

		/// <summary>
		/// Uses the same lookup as GetTagGuid but returns the Name column, or an empty string when
		/// no row has that index.
		/// </summary>
		protected string GetTagName(int index, DataSet resData)
		{
			DataTable table = resData.Tables["VarTable"];
			DataRow[] rows = table.Select("Index=" + index.ToString());
			if(rows.Length == 0)
			{
				return "";
			}
			return (string)rows[0]["Name"];
		}

		/// <summary>
		/// Returns the Type column of the matching row. When no row matches it returns 0, which has
		/// no Signed bit, so callers treat the range as unsigned.
		/// </summary>
		protected DataTypes GetTagType(int index, DataSet resData)
		{
			DataTable table = resData.Tables["VarTable"];
			DataRow[] rows = table.Select("Index=" + index.ToString());
			if(rows.Length == 0)
			{
				return 0;
			}
			return (DataTypes)rows[0]["Type"];
		}

		/// <summary>
		/// Throws, so a concrete subclass has to supply the component instance.
		/// </summary>
		protected override BaseComponent OnCreateComponent()
		{
			throw new Exception("未實作OnCreateComponent");
		}

		protected override void OnUncompiler(IProject project, BaseComponent c, DataSet ds, Stream stream, int id)
		{
			base.OnUncompiler (project, c, ds, stream, id);
			BinaryReader r = new BinaryReader(stream);
			SF_Component sf4Component = c as SF_Component;

			// Each move axis is stored as a use flag, then a VarTable index, then one more int
			// that is read and dropped.
			sf4Component.PropMoveOffset.H_IsUse = Convert.ToBoolean(r.ReadInt32());
			int varIndex = r.ReadInt32();
			sf4Component.PropMoveOffset.H_VarTag.ID = this.GetTagGuid(varIndex, ds);
			sf4Component.PropMoveOffset.H_VarTag.Name = this.GetTagName(varIndex, ds);
			r.ReadInt32();
			sf4Component.PropMoveOffset.V_IsUse = Convert.ToBoolean(r.ReadInt32());
			varIndex = r.ReadInt32();
			sf4Component.PropMoveOffset.V_VarTag.ID = this.GetTagGuid(varIndex, ds);
			sf4Component.PropMoveOffset.V_VarTag.Name = this.GetTagName(varIndex, ds);
			r.ReadInt32();

			sf4Component.PropVisible.IsUse = Convert.ToBoolean(r.ReadInt32());
			varIndex = r.ReadInt32();
			sf4Component.PropVisible.Tag.ID = this.GetTagGuid(varIndex, ds);
			sf4Component.PropVisible.Tag.Name = this.GetTagName(varIndex, ds);
			DataTypes type;
			// The two range ints are always present. They are interpreted only when the property
			// is in use; otherwise they are consumed just to keep the stream position.
			if (sf4Component.PropVisible.IsUse)
			{
				type = this.GetTagType(varIndex, ds);
				// The Signed bit of the tag's type decides how the range is read. For example,
				// bytes FF FF FF FF give -1 when signed but 4294967295 when unsigned.
				if (((int)type & (int)DataTypes.Signed) != 0)
				{
					sf4Component.PropVisible.MinValue = Convert.ToDecimal(r.ReadInt32());
					sf4Component.PropVisible.MaxValue = Convert.ToDecimal(r.ReadInt32());
				}
				else
				{
					sf4Component.PropVisible.MinValue = Convert.ToDecimal(r.ReadUInt32());
					sf4Component.PropVisible.MaxValue = Convert.ToDecimal(r.ReadUInt32());
				}
			}
			else
			{
				r.ReadInt32();
				r.ReadInt32();
			}
			sf4Component.PropVisible.Visible = Convert.ToBoolean(r.ReadInt32());
			sf4Component.PropEnable.IsUse = Convert.ToBoolean(r.ReadInt32());
			varIndex = r.ReadInt32();
			sf4Component.PropEnable.VarTag.ID = this.GetTagGuid(varIndex, ds);
			sf4Component.PropEnable.VarTag.Name = this.GetTagName(varIndex, ds);
			if (sf4Component.PropEnable.IsUse)
			{
				type = this.GetTagType(varIndex, ds);
				if (((int)type & (int)DataTypes.Signed) != 0)
				{
					sf4Component.PropEnable.MinValue = Convert.ToDecimal(r.ReadInt32());
					sf4Component.PropEnable.MaxValue = Convert.ToDecimal(r.ReadInt32());
				}
				else
				{
					sf4Component.PropEnable.MinValue = Convert.ToDecimal(r.ReadUInt32());
					sf4Component.PropEnable.MaxValue = Convert.ToDecimal(r.ReadUInt32());
				}
			}
			else
			{
				r.ReadInt32();
				r.ReadInt32();
			}
			sf4Component.PropEnable.Enabled = Convert.ToBoolean(r.ReadInt32());

			sf4Component.PropGlisten.Speed = (GlistenSpeed)r.ReadInt32();

			sf4Component.PropBorder.BorderStyle = r.ReadInt32();
			// Colors are stored as packed ints and converted by DataConvert.IntToColor.
			sf4Component.PropBorder.BorderColor = DataConvert.IntToColor(r.ReadInt32());
			sf4Component.PropBorder.BorderLight = DataConvert.IntToColor(r.ReadInt32());
			sf4Component.PropBorder.BorderDark = DataConvert.IntToColor(r.ReadInt32());
			sf4Component.BackColor = DataConvert.IntToColor(r.ReadInt32());
			sf4Component.Visible = Convert.ToBoolean(r.ReadInt32());
			// An int between the component's Visible flag and the scan cycle is read and dropped.
			r.ReadInt32();
			sf4Component.PropScanCycle.Cycle = r.ReadInt32();
		}
	}
}
