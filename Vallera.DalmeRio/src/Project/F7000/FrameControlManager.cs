/*
 * Keeps the project's frame-control settings in one FrameStructure and moves them in and out of a
 * length-framed binary block made of an identifier string, a length, a version and the structure's
 * data. EnumerateTag and Search read that same structure to report its read and write tags.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Project;
using System.Resources;
using Vallera.DalmeRio.Command;
using Vallera.DalmeRio;
using System.Windows.Forms;

namespace Vallera.DalmeRio.Project.F7000
{
	public class FrameControlManager : AbstractManager ,IEnumerateTag , Vallera.DalmeRio.ISearching
	{
		private IProject _project;

		/// <summary>
		/// 畫面控制結構
		/// </summary>
		FrameStructure _frame;

		public FrameControlManager(IProject project) : base(project)
		{
			_project = project;

			_frame = new FrameStructure();
		}

		/// <summary>
		/// 取得畫面控制結構
		/// </summary>
		public Vallera.DalmeRio.FrameStructure FrameStructure
		{
			get { return _frame; }
		}
	

		private void OldLoadFromStream(System.IO.BinaryReader reader)
		{

			_frame.Enable_Monitor = reader.ReadBoolean();
			_frame.ReadTag = new Guid(reader.ReadString());

			_frame.Enable_Notify = reader.ReadBoolean();
			_frame.WriteTag = new Guid(reader.ReadString());
		}

		public void InitialStructure()
		{
			_frame.Enable_Monitor = false;
			_frame.ReadTag = Guid.Empty;

			_frame.Enable_Notify = false;
			_frame.WriteTag = Guid.Empty;
		}

		public bool VarIsExist(Guid VarIndex)
		{
		   VariableManager m = (VariableManager) _project.GetManager("VariableManager");
			// A variable counts as present only when the variable manager returns a non-null entry
			// for the GUID.
			if( m.GetVariable(VarIndex) == null )
			{
				return false;
			}
			
			return true;
		}

		public override void SaveToStream(Stream s)
		{
			BinaryWriter w = new BinaryWriter(s, Encoding.Unicode);

			w.Write("FrameControlTable");

			int _version = 1100;

			long pos = w.Seek(0, SeekOrigin.Current);
			// Placeholder for the block length, patched once the data size is known.
			w.Write(0);

			w.Write(_version);

            _frame.SaveToStream(w);

			// Length counts everything after the length field: with the field at 40 and 20 bytes
			// of structure data, the end is 68 and the length is 68-40-4 = 24, the version plus
			// the data.
			int _length = (int) (w.Seek(0, SeekOrigin.Current) - pos - 4);
			w.Seek(-(_length+4), SeekOrigin.Current);
			w.Write(_length);

			// Moves back to the end of the block so later writers append after it.
			w.Seek(_length, SeekOrigin.Current);
		}

		public override void LoadFromStream(Stream s)
		{
			BinaryReader r = new BinaryReader(s ,Encoding.Unicode);

			string _id = r.ReadString();
			if( _id != "FrameControlTable" )
               throw new Exception("畫面控制資料，字串識別碼不符!");

			int _length = r.ReadInt32();
			// End of the block, restored at the end so bytes this code does not read are skipped.
			long p = r.BaseStream.Position + _length;

			int _version = r.ReadInt32();
			if( _version < 1000 || _version > 1100 )
                throw new Exception("畫面控制資料版本不符!");

			// Versions 1000 up to 1099 use the older inline layout of two flags and two GUID
			// strings.
			if( _version < 1100)
			{
				OldLoadFromStream(r);
			}
			else
			{
               _frame.LoadFromStream(r);

			}

			r.BaseStream.Position = p;
		}
		
		public void EnumerateTag(EnumerateTagType type, System.Collections.ArrayList output)
		{
			if( _frame.Enable_Monitor )
			{
				// Type is a flag set, so a request with both Read and Write bits adds both enabled
				// tags.
				if( (type & EnumerateTagType.Read) != 0 )
				{
					output.Add(_frame.ReadTag);
				}
      
			}

			if( _frame.Enable_Notify )
			{
				if( (type & EnumerateTagType.Write) != 0 )
				{
					output.Add(_frame.WriteTag);
				}

      
			}
		}

		public void Search(Vallera.DalmeRio.SearchArgument e, System.Collections.ArrayList outputList)
		{
			if( e.Type != SearchType.Variable )
				return;

			IResourceService _resource = (IResourceService) ServiceManager.GetService("ResourceService");
			ResourceManager _mgr = _resource.CreateResourceManager(@"Search.FrameControl");

			// Matches on the GUID's default string form, so e.Value must be in exactly that
			// format.
			if( _frame.ReadTag.ToString() == e.Value )
			{
               outputList.Add(new SearchResultItem(null, _mgr.GetString("1"), "", _mgr.GetString("2")));
			}

			if( _frame.WriteTag.ToString() == e.Value )
			{
               outputList.Add(new SearchResultItem(null, _mgr.GetString("3"), "", _mgr.GetString("4")));
			}

			_mgr.ReleaseAllResources();
		}
		
	}
}
