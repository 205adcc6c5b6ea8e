/*
 * Holds a recipe data source made of three parts (table, element and record), each with a type, an
 * int ID and a variable Guid. It copies these fields to another instance and persists them in a
 * fixed order after an int tag.
 */
using System;
using Vallera.DalmeRio.Property;

namespace Vallera.DalmeRio.Property
{
	public class Prop_RecipeDataSource : IPersistentObject
	{
		/// <summary>
		/// Where TableType (and RecordType) take the ID from: a constant or a variable.
		/// </summary>
		public enum DefinedTable : int
		{
			Constant = 0,
			Variable = 1,
		}

		public int TableType ;
		public int TableID ;
		public System.Guid TableVarID = System.Guid.Empty ;
		public int ElementType ;
		public int ElementID ;
		public System.Guid ElementVarID = System.Guid.Empty ;
		public int RecordType ;
		public int RecordID ;
		public System.Guid RecordVarID = System.Guid.Empty ;

		public Prop_RecipeDataSource()
		{
		}
		/// <summary>
		/// Despite the parameter name, this copies from this instance into the argument,
		/// overwriting all nine fields. The argument must not be null.
		/// </summary>
		public void AssignTo( Prop_RecipeDataSource source )
		{
			source.TableType = this.TableType ;
			source.TableID = this.TableID ;
			source.TableVarID = this.TableVarID ;
			source.ElementType = this.ElementType ;
			source.ElementID = this.ElementID ;
			source.ElementVarID = this.ElementVarID ;
			source.RecordType = this.RecordType ;
			source.RecordID = this.RecordID ;
			source.RecordVarID = this.RecordVarID ;
		}
		#region IPersistentObject 成员

		public void LoadFromStream( PersistentReader reader , PersistentArgs args )
		{
			// The tag is read and then discarded, so every stream is parsed with the same field
			// layout whatever tag it carries.
			int tag = reader.ReadInt32() ;
			this.TableType = reader.ReadInt32() ;
			this.TableID = reader.ReadInt32() ;
			this.TableVarID = reader.ReadGuid() ;

			this.ElementType = reader.ReadInt32() ;
			this.ElementID = reader.ReadInt32() ;
			this.ElementVarID = reader.ReadGuid() ;

			this.RecordType = reader.ReadInt32() ;
			this.RecordID = reader.ReadInt32() ;
			this.RecordVarID = reader.ReadGuid() ;
		}

		public void SaveToStream( PersistentWriter writer , PersistentArgs args )
		{
			//W2000
			writer.Write( 2000 ) ;
			writer.Write( this.TableType ) ;
			writer.Write( this.TableID ) ;
			writer.Write( this.TableVarID ) ;

			writer.Write( this.ElementType ) ;
			writer.Write( this.ElementID ) ;
			writer.Write( this.ElementVarID ) ;

			writer.Write( this.RecordType ) ;
			writer.Write( this.RecordID ) ;
			writer.Write( this.RecordVarID ) ;
		}

		#endregion
	}
}
