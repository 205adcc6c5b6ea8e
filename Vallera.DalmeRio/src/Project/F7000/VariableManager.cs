/*
 * Keeps a project's variables in two tables, one keyed by ID and one by lowercase name, plus a
 * list of cycle definitions keyed by ID string, and writes them to and reads them from one
 * length-prefixed binary block. Read methods hand out clones, so changes only take effect when
 * passed back through Update, Add or Remove, which edit both tables together and then raise the
 * insert, remove or update event with the affected IDs. Creation, paste and load settle name
 * clashes through GetDefaultName, which adds or bumps a numeric "_n" suffix.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Collections;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using Vallera.DalmeRio.Device;
using Vallera.DalmeRio.Command;

namespace Vallera.DalmeRio.Project.F7000
{
	public class VariableManager : AbstractManager, ISearching
	{
		/// <summary>
		/// Holds the same Variable objects as _varTable, keyed by the lowercased name, so name
		/// lookups and clash checks ignore case.
		/// </summary>
		private SymbolManager _symbolManager = new SymbolManager();

		/// <summary>
		/// Variables keyed by their Guid ID; this table owns the stored instances that every getter
		/// clones.
		/// </summary>
		private Hashtable _varTable = new Hashtable();
		/// <summary>
		/// Cycle definitions keyed by the ID's string form, not the Guid itself, so every lookup
		/// converts with ToString.
		/// </summary>
		private Hashtable _cycleDataTable = new Hashtable();

		public event VariableChangedEventHandler InsertVariable;
		public event VariableChangedEventHandler RemoveVariable;
		public event VariableChangedEventHandler UpdateVariable;

		internal VariableManager(IProject project)
			: base(project)
		{
			// Fills the default cycle list so a new project has cycles before any load.
			CreateDefauleCycleData();
		}


        /// <summary>
        /// Writes straight onto the given object without touching the tables or raising an event,
        /// and always returns true.
        /// </summary>
        internal bool SetVariableMqttSettings(Variable var, string topic, int mode)
        {
            var.MqttTopic = topic;
            var.MqttMode = mode;
            return true;
        }

		internal bool SetVariableID(Variable var, Guid id)
		{
			// Fails when the variable is not stored under its current ID or the new ID is already
			// taken, so no entry is lost or overwritten.
			if (!_varTable.ContainsKey(var.ID) || _varTable.ContainsKey(id))
			{
				return false;
			}
			// Rekeys by removing and re-adding; the object passed in is what ends up stored under
			// the new ID.
			_varTable.Remove(var.ID);
			var.SetID(id);
			_varTable.Add(var.ID, var);
			return true;
		}

		internal bool SetVariableName(Variable var, string newName)
		{
			string oldSymbolName = var.Name.ToLower();

			// A case-only change counts as no change and returns true at once, since symbol keys
			// are lowercase.
			if (String.Compare(oldSymbolName, newName, true) == 0)
			{
				return true;
			}

			if (!_varTable.ContainsKey(var.ID))
			{
				return false;
			}

			// The result is whatever the symbol table reports for moving the lowercase key; an old
			// entry it does not hold or a taken new name give false.
			if (_symbolManager.ChangeSymbol(oldSymbolName, newName.ToLower()))
			{
				return true;
			}

			return false;
		}

		public Variable NewVariable()
		{
			Variable var = new Variable();

			// Gets "Tag_1", or the next free "Tag_n" when that name is used.
			var.SetName(null, GetValidName());

			_varTable.Add(var.ID, var);
			_symbolManager.Add(var.Name.ToLower(), var);

			OnInsertData(new Guid[] { var.ID });
			return var;
		}

		public Variable NewVariable(Guid refVarID)
		{
			string name = GetValidName();

			// Copies the reference variable, then gives the copy a fresh ID and a free name so
			// both tables accept it.
			Variable refVar = GetVariable(refVarID);

			Variable newVar = refVar.Clone();

			newVar.SetID(Guid.NewGuid());
			newVar.SetName(null, name);


			IController controller = null;
			// Internal variables are addressed through the HMI device's controller; others through
			// the PLC of their connection, and with no matching connection the controller stays
			// null.
			if (newVar.IsInternal)
			{
				controller = (IController)ControllerManager.Controller[_Project.HmiDevice.ID];
			}
			else
			{
				ConnectManager conManager;
				conManager = (ConnectManager)_Project.GetManager("ConnectManager");

				Connection con;
				con = conManager.GetConnection(newVar.ConnectID);
				if (con != null)
				{
					controller = (IController)ControllerManager.Controller[con.PLC_ID];
				}
			}

			if (controller != null)
			{
				PlcAddress plcAddress = new PlcAddress(newVar.Register,
					newVar.Address,
					newVar.SubAddress,
					newVar.Type,
					newVar.Length);

				// Asks the controller for the element after the reference's address, so repeated
				// copies step through consecutive addresses.
				PlcAddress newAddress = controller.GetNextElement(plcAddress);

				newVar.Register = newAddress.DeviceID;
				newVar.Address = newAddress.Address;
				newVar.SubAddress = newAddress.SubAddress;
				newVar.Type = newAddress.DataType;
				newVar.Length = newAddress.Length;
				// Stored after the numeric fields so the display text matches the new address.
				// With no controller, the copy keeps the reference's address unchanged.
				newVar.RegisterString = controller.ConvertToString(newAddress);
			}




			_varTable.Add(newVar.ID, newVar);
			_symbolManager.Add(newVar.Name.ToLower(), newVar);

			OnInsertData(new Guid[] { newVar.ID });
			return newVar;
		}

		public void Add(Variable item)
		{
			// Stores a clone so the caller's object stays detached. A duplicate ID makes
			// Hashtable.Add throw before the symbol table is touched.
			Variable newItem = item.Clone();
			_varTable.Add(newItem.ID, newItem);
			_symbolManager.Add(newItem.Name.ToLower(), newItem);

			OnInsertData(new Guid[] { newItem.ID });
		}

		public void AddRange(Variable[] items)
		{
			ArrayList idList = new ArrayList();
			Variable newItem;
			// Each item is stored as it comes; an exception part way leaves the earlier items
			// stored and raises no insert event.
			foreach (Variable item in items)
			{
				newItem = item.Clone();
				_varTable.Add(newItem.ID, newItem);
				_symbolManager.Add(newItem.Name.ToLower(), newItem);

				idList.Add(newItem.ID);
			}
			// One event carries every inserted ID.
			OnInsertData((Guid[])idList.ToArray(typeof(Guid)));
		}

		public void Remove(Guid id)
		{
			// The ID must exist: an unknown ID gives a null item and the name lookup below throws.
			Variable item = (Variable)_varTable[id];
			_varTable.Remove(id);
			_symbolManager.Remove((item.Name).ToLower());

			OnRemoveData(new Guid[] { item.ID });
		}

		public void Remove(Guid[] items)
		{
			ArrayList idList = new ArrayList();
			Variable item;
			foreach (Guid id in items)
			{
				item = (Variable)_varTable[id];
				_varTable.Remove(id);
				_symbolManager.Remove((item.Name).ToLower());

				idList.Add(id);
			}

			OnRemoveData((Guid[])idList.ToArray(typeof(Guid)));
		}

		public void Clear()
		{
			ArrayList idList = new ArrayList();
			// IDs are gathered first because the tables are emptied before the remove event is
			// raised.
			foreach (Variable item in _varTable.Values)
			{
				idList.Add(item.ID);
			}

			_varTable.Clear();
			_symbolManager.Clear();

			OnRemoveData((Guid[])idList.ToArray(typeof(Guid)));
		}

		public Variable GetVariable(Guid id)
		{
			Variable item = (Variable)_varTable[id];
			if (item == null)
				return null;

			// Returns a copy; edits to it change nothing until passed to Update.
			return item.Clone();
		}

		public Variable GetVariable(string name)
		{
			// Name lookup ignores case, so "TAG_1" finds "Tag_1".
			Variable item = (Variable)_symbolManager[name.ToLower()];
			if (item == null)
				return null;

			return item.Clone();
		}

		public Variable[] GetVariables()
		{
			Variable[] items = new Variable[_varTable.Values.Count];

			int pos = 0;
			foreach (Variable item in _varTable.Values)
			{
				items[pos] = item.Clone();
				pos++;
			}

			return items;
		}

		public void Update(Variable updateVar)
		{
			Variable item = null;
			// Unknown IDs are ignored silently and raise no event.
			if (!_varTable.ContainsKey(updateVar.ID))
			{
				return;
			}

			item = (Variable)_varTable[updateVar.ID];

			// The name is only set when it differs ignoring case, so a case-only rename is not
			// applied. The ID is never copied; it selects the target.
			if (String.Compare(item.Name, updateVar.Name, true) != 0)
			{
				item.SetName(this, updateVar.Name);
			}
			// Copies every editable field onto the stored instance; a field added to Variable must
			// also be copied here, in the list Update, and in the stream methods.
			item.ConnectID = updateVar.ConnectID;
			item.CycleID = updateVar.CycleID;
			item.Comment = updateVar.Comment;
			item.Register = updateVar.Register;
			item.Address = updateVar.Address;
			item.SubAddress = updateVar.SubAddress;
			item.Type = updateVar.Type;
			item.Length = updateVar.Length;
			item.RegisterString = updateVar.RegisterString;

            item.MqttTopic = updateVar.MqttTopic;
            item.MqttMode = updateVar.MqttMode;

            item.IsGlobal = updateVar.IsGlobal;

            item.MqttPubCycle = updateVar.MqttPubCycle;
            item.MqttQoS = updateVar.MqttQoS;
            item.MqttRetain = updateVar.MqttRetain;
            item.MqttPubMode = updateVar.MqttPubMode;



			OnUpdateData(new Guid[] { item.ID });
		}

		public void Update(Variable[] updateList)
		{
			Variable item = null;
			ArrayList idList = new ArrayList();
			foreach (Variable updateVar in updateList)
			{
				// Unknown IDs are skipped; the event lists only the IDs found, and is raised even
				// when that list is empty.
				if (_varTable.ContainsKey(updateVar.ID))
				{
					item = (Variable)_varTable[updateVar.ID];

					if (String.Compare(item.Name, updateVar.Name, true) != 0)
					{
						item.SetName(this, updateVar.Name);
					}
					item.ConnectID = updateVar.ConnectID;
					item.CycleID = updateVar.CycleID;
					item.Comment = updateVar.Comment;
					item.Register = updateVar.Register;
					item.Address = updateVar.Address;
					item.SubAddress = updateVar.SubAddress;
					item.Type = updateVar.Type;
					item.Length = updateVar.Length;
					item.RegisterString = updateVar.RegisterString;

                    item.MqttTopic = updateVar.MqttTopic;
                    item.MqttMode = updateVar.MqttMode;

					item.IsGlobal = updateVar.IsGlobal;

                    item.MqttPubCycle = updateVar.MqttPubCycle;
                    item.MqttQoS = updateVar.MqttQoS;
                    item.MqttRetain = updateVar.MqttRetain;
                    item.MqttPubMode = updateVar.MqttPubMode;


					idList.Add(item.ID);
				}
			}

			OnUpdateData((Guid[])idList.ToArray(typeof(Guid)));
		}

		public string GetValidName()
		{
			// "Tag_1" when free, else the lowest free "Tag_n" with n counting from 1.
			return GetDefaultName("Tag_1");
		}

		public Variable[] Filter(DataTypes[] dataTypes)
		{
			int[] dtIntList = new int[dataTypes.Length];
			// Array.CopyTo turns the enum values into their int values so the int overload can do
			// the matching.
			dataTypes.CopyTo(dtIntList, 0);
			return Filter(dtIntList);
		}

		public Variable[] Filter(int[] dataTypes)
		{
			ArrayList filterList = new ArrayList();
			ArrayList dtList = new ArrayList();
			dtList.AddRange(dataTypes);

			foreach (Variable var in _varTable.Values)
			{
				if (dtList.Contains(var.Type))
				{
					filterList.Add(var.Clone());
				}
			}

			return (Variable[])filterList.ToArray(typeof(Variable));
		}


		public Variable[] Filter(DataTypes[] dataTypes, bool filterArray)
		{
			int[] dtIntList = new int[dataTypes.Length];
			dataTypes.CopyTo(dtIntList, 0);

			// Both branches end in the same matching; true keeps every length, false keeps only
			// variables whose Length is 1.
			if (filterArray)
			{
				return Filter(dtIntList);
			}
			else
			{
				return Filter(dtIntList, filterArray);
			}
		}

		public Variable[] Filter(int[] dataTypes, bool filterArray)
		{
			ArrayList filterList = new ArrayList();
			ArrayList dtList = new ArrayList();


			dtList.AddRange(dataTypes);

			foreach (Variable var in _varTable.Values)
			{
				if (dtList.Contains(var.Type))
				{
					if (filterArray)
					{
						filterList.Add(var.Clone());
					}
					else
					{
						// Length 1 marks a single element; longer variables are left out when
						// filterArray is false.
						if (var.Length == 1)
						{
							filterList.Add(var.Clone());
						}
					}
				}
			}

			return (Variable[])filterList.ToArray(typeof(Variable));
		}

		public bool Contains(Guid id)
		{
			return _varTable.ContainsKey(id);
		}

		public void CopyToClipboard(Guid[] list)
		{
			ArrayList copyList = new ArrayList();
			Variable var;

			foreach (Guid id in list)
			{
				// Goes through GetVariable so clones are copied and unknown IDs are skipped.
				var = GetVariable(id);
				if (var != null)
				{
					copyList.Add(var);
				}
			}

			VariableStorage storage = new VariableStorage((Variable[])copyList.ToArray(typeof(Variable)));
			// Passing true keeps the data on the clipboard after the application exits.
			System.Windows.Forms.Clipboard.SetDataObject(storage, true);
			copyList.Clear();
		}

		public void PasteFromClipboard()
		{
			IDataObject data = System.Windows.Forms.Clipboard.GetDataObject();


			if (data == null)
			{
				return;
			}

			// Only clipboard content holding a VariableStorage is pasted; anything else is left
			// alone.
			if (!IsPaste())
			{
				return;
			}

			VariableStorage storage = (VariableStorage)data.GetData(typeof(VariableStorage));
			Variable var;

			foreach (Variable item in storage.List)
			{
				var = item.Clone();

				// Pasting into the same project would repeat IDs, so colliding copies get a new
				// ID.
				if (Contains(var.ID))
				{
					var.SetID(Guid.NewGuid());
				}

				if (_symbolManager.Contains(var.Name.ToLower()))
				{
					// A clash strips any "_digits" suffix and picks the next free "_n", e.g.
					// "Motor_3" becomes "Motor_1" if that name is free.
					var.SetName(null, GetDefaultName(GetStartWith(var.Name)));
				}

				Add(var);
			}


			if (storage.List.Length > 0)
			{
				// Marks the project unsaved only when something was pasted.
				base.Project.ProjectSaved = false;
			}
		}

		public bool IsPaste()
		{
			return System.Windows.Forms.Clipboard.GetDataObject().GetDataPresent(typeof(VariableStorage));
		}

		public bool CheckCycleDataId(Guid id)
		{
			// Returns true when the ID is already present, so callers treat false as new.
			return _cycleDataTable.Contains(id.ToString());
		}

		/*
		 * 呼叫此函數前先呼叫CheckCycleDataId來確認Cycledata是不是新的。
		 */
		public bool AddCycleData(CycleData cdata)
		{
			// A cycle with an existing ID is refused and the table is left unchanged.
			if (this.CheckCycleDataId(cdata.Id))
			{
				return false;
			}

			_cycleDataTable.Add(cdata.Id.ToString(), cdata);
			return true;
		}

		public CycleData GetCycleData(Guid id)
		{
			// Unknown IDs fall back to the entry stored under Guid.Empty's string; if there is
			// none the indexer yields null.
			if (!_cycleDataTable.Contains(id.ToString()))
			{
				return (CycleData)_cycleDataTable[Guid.Empty.ToString()];
			}

			return (CycleData)_cycleDataTable[id.ToString()];
		}

		/*
		 *  刪除某個CycleData。using Guid。
		 */
		public bool DeleteCycleData(Guid id)
		{
			if (!_cycleDataTable.Contains(id.ToString()))
				return false;

			_cycleDataTable.Remove(id.ToString());

			return true;
		}

		public bool DeleteCycleData(CycleData cdata)
		{
			if (!_cycleDataTable.Contains(cdata.Id.ToString()))
			{
				return false;
			}

			_cycleDataTable.Remove(cdata.Id.ToString());

			return true;
		}

		public Hashtable fGetAllCycleData()
		{
			// Returns the live table, not a copy, so changes by the caller alter this manager's
			// cycles directly.
			return _cycleDataTable;
		}

		public bool NameExist(string name, Guid varID)
		{
			name = name.ToLower();

			// True only when a different variable holds the name ignoring case; the variable's own
			// name does not count, so keeping it is allowed.
			if (_symbolManager.Contains(name))
			{
				Variable item = (Variable)_symbolManager[name];

				if (item.ID != varID)
				{
					return true;
				}
			}
			return false;
		}

		public override void SaveToStream(Stream s)
		{
			// Newest format version; LoadFromStream must have a branch for every field written
			// under it.
			int VERSION = 1700;
			long offset;
			// Strings are written length-prefixed in UTF-16, matching the reader's encoding.
			BinaryWriter bw = new BinaryWriter(s, Encoding.Unicode);
			bw.Write("VariableTable");

			// Remembers where the length placeholder goes so it can be filled in once the block
			// size is known.
			offset = (long)bw.Seek(0, SeekOrigin.Current);
			bw.Write(0); //dataLength (未定value)

			bw.Write(VERSION); //file version
			bw.Write(_varTable.Count);

			// Field order here must match LoadFromStream exactly, since the reader has no field
			// names to go by.
			foreach (Variable item in _varTable.Values)
			{
				bw.Write(item.ID.ToString());
				bw.Write(item.Name);
				bw.Write(item.Comment);

				bw.Write(item.ConnectID.ToString());

				bw.Write(item.Type);
				bw.Write(item.Register);
				bw.Write(item.Address);
				bw.Write(item.SubAddress);

				bw.Write(item.RegisterString);
				bw.Write(item.Length);

				bw.Write(item.CycleID.ToString());
				bw.Write(item.IsGlobal);

				bw.Write(item.MqttTopic);
				bw.Write(item.MqttMode);

                bw.Write(item.MqttPubCycle);
                bw.Write(item.MqttQoS);
                bw.Write(item.MqttRetain);
                bw.Write(item.MqttPubMode);


			}

			bw.Write(_cycleDataTable.Count);
			// Each cycle is written as ID, default flag, cycle time, name and comments, the order
			// the loader reads them.
			foreach (CycleData item in _cycleDataTable.Values)
			{
				bw.Write(item.Id.ToString());
				bw.Write(item.DefCycleData);
				bw.Write(item.CycleTime);
				bw.Write(item.Name);
				bw.Write(item.Commentaries);
			}

			// Bytes written after the placeholder. For example with the placeholder at 28 and the
			// end at 128, dataLength is 96.
			int dataLength = (int)(bw.Seek(0, SeekOrigin.Current) - offset - sizeof(int));

			// Goes back 100 bytes to position 28, writes the length, then moves 96 forward to 128;
			// the stream must be seekable.
			bw.Seek(-(dataLength + sizeof(int)), SeekOrigin.Current);
			bw.Write(dataLength);
			bw.Seek(dataLength, SeekOrigin.Current);
		}

		public override void LoadFromStream(Stream s)
		{
			// All three tables are emptied first, so a load replaces rather than merges.
			_symbolManager.Clear();
			_varTable.Clear();
			_cycleDataTable.Clear();

			long offset;
			int version;
			int dataLength;
			BinaryReader br = new BinaryReader(s, Encoding.Unicode);
			string idChar = br.ReadString();

			// A wrong header stops the load with the tables already empty.
			if (idChar != "VariableTable")
				throw new Exception("變數表資料 字串識別碼不符!");

			dataLength = br.ReadInt32();
			// The end of the block, used at the close to skip anything this version does not read.
			offset = (long)br.BaseStream.Position + dataLength;

			version = br.ReadInt32();
			int count = br.ReadInt32();
			Guid id;
			for (int i = 0; i < count; i++)
			{
				id = new Guid(br.ReadString());
				string name = br.ReadString();
				Variable variable = new Variable();
				variable.SetID(id);
				variable.SetName(null, name);
				variable.Comment = br.ReadString();
				variable.ConnectID = new Guid(br.ReadString());


				variable.Type = br.ReadInt32();
				variable.Register = br.ReadInt32();
				variable.Address = br.ReadInt32();
				variable.SubAddress = br.ReadInt32();
				variable.RegisterString = br.ReadString();
				variable.Length = br.ReadInt32();

				// Versions 1000 and 1100 stored one extra integer here that is read and discarded
				// to keep the stream aligned.
				if (version == 1000)
				{
					int reserved;
					reserved = br.ReadInt32();
				}

				if (version == 1100)
				{
					int reserved;
					reserved = br.ReadInt32();
				}

				// Each later field is read only for versions that wrote it; older files leave the
				// Variable defaults, except CycleID, which is set to Guid.Empty.
				if (version >= 1200)
				{
					variable.CycleID = new Guid(br.ReadString());
				}
				else
				{
					variable.CycleID = Guid.Empty;
				}

				if (version >= 1300)
				{
					variable.IsGlobal = br.ReadBoolean();
				}

				if (version >= 1400)
				{
					variable.MqttTopic = br.ReadString();
					variable.MqttMode = br.ReadInt32();
				}
                if (version >= 1500)
                {
                    variable.MqttPubCycle = br.ReadUInt32();
                    variable.MqttQoS = br.ReadUInt32();
                }
                if (version >= 1600)
                {
                    variable.MqttRetain = br.ReadBoolean();
                }
                if (version >= 1700)
                {
                    variable.MqttPubMode = br.ReadUInt32();
                }

				// Version 1000 stored a further run of fields that are read and discarded so the
				// next record starts in the right place.
				if (version == 1000)
				{
					string skippedText;
					float skippedLow;
					float skippedHigh;

					skippedText = br.ReadString();
					skippedText = br.ReadString();
					skippedText = br.ReadString();
					skippedText = br.ReadString();
					int skippedInt = br.ReadInt32();
					skippedLow = br.ReadSingle();
					skippedHigh = br.ReadSingle();
					skippedInt = br.ReadInt32();
					skippedInt = br.ReadInt32();
					skippedLow = br.ReadSingle();
					skippedHigh = br.ReadSingle();
					skippedInt = br.ReadInt32();
					skippedInt = br.ReadInt32();
					skippedLow = br.ReadSingle();
					skippedHigh = br.ReadSingle();
					skippedInt = br.ReadInt32();
					skippedText = br.ReadString();
					skippedText = br.ReadString();
					Boolean skippedFlag = br.ReadBoolean();
					skippedInt = br.ReadInt32();
					skippedInt = br.ReadInt32();
					skippedInt = br.ReadInt32();
					skippedInt = br.ReadInt32();
				}

				// A repeated name in the stream is renamed through GetDefaultName instead of
				// failing, while a repeated ID makes Hashtable.Add throw.
				if (_symbolManager.Contains(variable.Name.ToLower()))
				{
					variable.SetName(null, this.GetDefaultName(this.GetStartWith(variable.Name)));
				}

				_symbolManager.Add(variable.Name.ToLower(), variable);
				_varTable.Add(variable.ID, variable);
			}

			// Files older than 1200 store no cycle list. For those the default cycles are created
			// again, because the table was cleared at the start.
			if (version >= 1200)
			{
				count = br.ReadInt32();

				string sId;
				string sName, sCommendaies;
				uint uiCycleTime;
				bool bDefalutCycle;
				CycleData cdata;

				for (int i = 0; i < count; ++i)
				{
					sId = br.ReadString();
					bDefalutCycle = br.ReadBoolean();
					uiCycleTime = br.ReadUInt32();
					sName = br.ReadString();
					sCommendaies = br.ReadString();

					cdata = new CycleData(bDefalutCycle);
					cdata.Id = new Guid(sId);
					cdata.CycleTime = uiCycleTime;
					cdata.Name = sName;
					cdata.Commentaries = sCommendaies;

					_cycleDataTable.Add(sId, cdata);
				}
			}
			else
			{
				CreateDefauleCycleData();
			}

			// Jumps to the end of the block computed from the stored length.
			br.BaseStream.Position = offset;
		}

		protected void OnInsertData(Guid[] var)
		{
			// Raised only when a handler is attached; the array lists every affected ID.
			if (InsertVariable != null)
				InsertVariable(this, var);
		}

		protected void OnRemoveData(Guid[] var)
		{
			if (RemoveVariable != null)
				RemoveVariable(this, var);
		}

		protected void OnUpdateData(Guid[] var)
		{
			if (UpdateVariable != null)
				UpdateVariable(this, var);
		}

		private void CreateDefauleCycleData()
		{
			CycleData defaultCycleData;
			// CycleData(true) builds the default entry and keeps the ID its constructor gives; the
			// others get fresh Guids, so each call makes new IDs.
			defaultCycleData = new CycleData(true);
			defaultCycleData.Name = "Full Speed";
			defaultCycleData.Commentaries = "";
			_cycleDataTable.Add(defaultCycleData.Id.ToString(), defaultCycleData);

			defaultCycleData = new CycleData(false);
			defaultCycleData.Id = Guid.NewGuid();
			defaultCycleData.Name = "100 ms";
			// CycleTime values match the names in milliseconds, e.g. 60000 for one minute and
			// 3600000 for one hour.
			defaultCycleData.CycleTime = 100;
			defaultCycleData.Commentaries = "";
			_cycleDataTable.Add(defaultCycleData.Id.ToString(), defaultCycleData);


			defaultCycleData = new CycleData(false);
			defaultCycleData.Id = Guid.NewGuid();
			defaultCycleData.Name = "500 ms";
			defaultCycleData.CycleTime = 500;
			defaultCycleData.Commentaries = "";
			_cycleDataTable.Add(defaultCycleData.Id.ToString(), defaultCycleData);

			defaultCycleData = new CycleData(false);
			defaultCycleData.Id = Guid.NewGuid();
			defaultCycleData.Name = "1   second";
			defaultCycleData.CycleTime = 1000;
			defaultCycleData.Commentaries = "";
			_cycleDataTable.Add(defaultCycleData.Id.ToString(), defaultCycleData);

			defaultCycleData = new CycleData(false);
			defaultCycleData.Id = Guid.NewGuid();
			defaultCycleData.Name = "10  seconds";
			defaultCycleData.CycleTime = 10000;
			defaultCycleData.Commentaries = "";
			_cycleDataTable.Add(defaultCycleData.Id.ToString(), defaultCycleData);

			defaultCycleData = new CycleData(false);
			defaultCycleData.Id = Guid.NewGuid();
			defaultCycleData.Name = "1   minute";
			defaultCycleData.CycleTime = 60000;
			defaultCycleData.Commentaries = "";
			_cycleDataTable.Add(defaultCycleData.Id.ToString(), defaultCycleData);

			defaultCycleData = new CycleData(false);
			defaultCycleData.Id = Guid.NewGuid();
			defaultCycleData.Name = "1   hour";
			defaultCycleData.CycleTime = 3600000;
			defaultCycleData.Commentaries = "";
			_cycleDataTable.Add(defaultCycleData.Id.ToString(), defaultCycleData);

		}

		private string GetStartWith(string text)
		{
			char[] chars = text.ToCharArray();
			// Scans from the end over digits; stopping at an underscore strips "_digits", so
			// "Tag_12" gives "Tag", while "Tag12" and "123" come back whole.
			for (int i = text.Length - 1; i >= 0; i--)
			{
				if ((chars[i] >= '0') && (chars[i] <= '9'))
				{
					continue;
				}
				else
				{
					if (chars[i] == '_')
					{
						return text.Substring(0, i);
					}
					else
					{
						break;
					}
				}
			}
			return text;
		}

		private string GetDefaultName(string text)
		{
			// The name is returned unchanged when free; the check ignores case.
			if (!_symbolManager.Contains(text.ToLower()))
			{
				return text;
			}

			int i = 1;
			// The suffix is dropped first, so "Tag_1" is tried as "Tag_1", "Tag_2" and so on,
			// never "Tag_1_1".
			text = GetStartWith(text);

			while (true)
			{
				// For example with tag_1 and tag_2 taken the loop stops at i = 3 and returns
				// "Tag_3", keeping the caller's casing.
				if (!_symbolManager.Contains(text.ToLower() + "_" + i.ToString()))
				{
					break;
				}
				i++;
			}
			return text + "_" + i.ToString();
		}

		#region ISearching 成員

		public void Search(SearchArgument e, ArrayList outputList)
		{
			// Only variable searches are answered; other search types add nothing.
			if (e.Type != SearchType.Variable)
			{
				return;
			}

			// The search value must be a Guid string; anything else makes the Guid constructor
			// throw.
			Guid varID = new Guid(e.Value);

			Variable var = GetVariable(varID);

			if (var != null)
			{
				// Each hit carries a command that opens the variable by ID in this project.
				outputList.Add(new SearchResultItem(var.ID.ToString(), var.Name, "", var.Name, new CmdOpenVariable(base.Project, var.ID)));
			}
		}

		#endregion

	}
}
