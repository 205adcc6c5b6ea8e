#region Imports

using System;
using System.Data;
using System.IO;
using System.Collections;
using System.Windows.Forms;
using System.Resources;

using Vallera.DalmeRio;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Design;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Service;

#endregion

namespace Vallera.DalmeRio.Functions
{
    /// <summary>
	/// Export Data Sampling Function Class.
	/// </summary>
    public class ExportDataSamplingFunction : FunctionBase
	{
        /// <summary>
		/// Export file name
		/// </summary>
        public string FileName = "Sampling.csv";
        /// <summary>
		/// Data Sampling Table Index
		/// </summary>
        public Guid SamplingID = Guid.Empty;

        #region Constructor and Destructor
        /// <summary>
		/// Default Constructor
		/// </summary>
        public ExportDataSamplingFunction()
		{
		}
        #endregion

        #region External Methods

        /// <summary>
		/// Function ID
		/// </summary>
        public override int ID
        {
            get
            {
                return 25;
            }
        }

        /// <summary>
		/// Assign to another function object.
		/// </summary>
		/// <param name="obj">Export Data Sampling function object.</param>
        protected override void AssignTo(Vallera.DalmeRio.Functions.FunctionBase obj)
        {
            // The cast throws if obj is a different FunctionBase type, so callers must pass an
            // ExportDataSamplingFunction.
            ExportDataSamplingFunction target = (ExportDataSamplingFunction)obj;
            target.FileName = this.FileName;
            target.SamplingID = this.SamplingID;
            base.AssignTo(obj);
        }

        /// <summary>
		/// Default clone function.
		/// </summary>
		/// <returns>Return New Member Object.</returns>
        public override Vallera.DalmeRio.Functions.FunctionBase Clone()
        {
            ExportDataSamplingFunction obj = new ExportDataSamplingFunction();
            this.AssignTo(obj);

            return obj;
        }

        /// <summary>
        /// Create a property panel.
        /// </summary>
        /// <param name="project">Project object.</param>
        /// <returns>Export Data Sampling panel.</returns>
        public override Control GetPropertyPanel(IProject project)
        {
            ExportDataSamplingPanel panel = new ExportDataSamplingPanel();
            panel.Project = project;
            panel.PropFunction = this;
            panel.RedrawAllContent();
            panel.UpdateData();

            return panel;
        }

        /// <summary>
        /// Save to stream.
        /// </summary>
        /// <param name="writer">Writer stream.</param>
        /// <param name="args">Persistent arguments.</param>
        public override void SaveToStream(PersistentWriter writer, PersistentArgs args)
        {
            // Version marker written ahead of the fields; LoadFromStream compares it with 3000 to
            // decide whether an extra older field has to be skipped.
            writer.Write(DfnFunction.Project_Infinity);
            writer.Write(this.FileName);
            writer.Write(this.SamplingID);
        }

        /// <summary>
        /// Load from stream.
        /// </summary>
        /// <param name="reader">Reader stream.</param>
        /// <param name="args">Persistent arguments.</param>
        public override void LoadFromStream(PersistentReader reader, PersistentArgs args)
        {
            // Fields must be read in the same order SaveToStream writes them: version, file name,
            // then sampling ID.
            int version = reader.ReadInt32();
            if (version < DfnFunction.Project_Infinity)
            {
                // Streams older than version 3000 hold one more boolean ahead of the file name; it
                // is read and thrown away so the following reads line up.
                reader.ReadBoolean();//旧工程文件的版本, 读掉
            }
            this.FileName = reader.ReadString();
            this.SamplingID = reader.ReadGuid();
        }

        /// <summary>
		/// Compiled to stream via Recipe object
		/// </summary>
		/// <param name="project">Project object</param>
		/// <param name="resData">Resource Table Data</param>
		/// <param name="stream">byte[]</param>
		public override void Compiler(IProject project, DataSet resData, Stream stream)
        {
            CompileWriter iWriter = new CompileWriter(stream);

            // Compiled layout is a version number, then the sampling table's integer Index, then
            // the file name; Uncompiler reads the same order.
            iWriter.Write(1000);

            DataTable dt = resData.Tables["SamplingTable"];
            DataRow[] tmpDr = dt.Select("Guid='" + this.SamplingID.ToString() + "'");
            // Only the first matching row is used. If no sampling row has this Guid, tmpDr is
            // empty and indexing it throws, so DataChecked should have rejected a missing sampling
            // set before compiling.
            iWriter.Write((int)tmpDr[0]["Index"]);

            iWriter.Write(this.FileName);
        }

        /// <summary>
        /// Uncompiled from stream via Recipe object
        /// </summary>
        /// <param name="version">Unused.</param>
        /// <param name="resData">Resource Table Data.</param>
        /// <param name="stream">Stream format class.</param>
        public override void Uncompiler(int version, DataSet resData, Stream stream)
        {
            CompileReader iReader = new CompileReader(stream);

            // The version argument is overwritten by the value stored in the stream.
            version = iReader.ReadInt32();

            int index = iReader.ReadInt32();

            DataTable dt = resData.Tables["SamplingTable"];
            DataRow[] tmpDr = dt.Select("Index='" + index.ToString() + "'");
            // Maps the compiled integer index back to the sampling set's Guid; the Guid column is
            // read as a string and parsed, so a malformed value throws.
            this.SamplingID = new Guid((string)tmpDr[0]["Guid"]);

            this.FileName = iReader.ReadString();
        }
        #endregion

        #region Internal Methods

        /// <summary>
        /// Validates in order: empty file name, forbidden characters, then the sampling set. It
        /// stops at the first failure, so at most one message is added per call.
        /// </summary>
        public override bool DataChecked(IProject project, ArrayList outputMessage)
        {
            // Characters that Windows does not allow in a file name; the path separators are
            // included, so FileName must be a bare name.
            char[] keyChar = new char[] {'\\', '/', ':', '*', '?', '"', '<', '>', '|'};
            string resourceStr = "Vallera.DalmeRio.Project.Functions.ExportDataSampling.";
            string uiLgType = ServiceManager.WorkbenchService.UiLanguage;

            DataSamplingManager mgr = (DataSamplingManager)project.GetManager("DataSamplingManager");

            ResourceManager resources = new ResourceManager(resourceStr + uiLgType, this.GetType().Assembly);
            // Only an empty string is rejected here. A null FileName is not caught and would throw
            // at IndexOf.
            if (FileName == "")
            {
                string msg = "[" + this.Caption + "]" + resources.GetString("Msg0");
                outputMessage.Add(msg);
                return false;
            }

            foreach (char ch in keyChar)
            {
                if (FileName.IndexOf(ch) >= 0)
                {
                    string msg = "[" + this.Caption + "]" + resources.GetString("Msg1");
                    outputMessage.Add(msg);
                    return false;
                }
                else
                {
                    continue;
                }
            }

            // A SamplingID of Guid.Empty passes this check only if the manager returns a sampling
            // set for it.
            if (mgr.GetSampling(SamplingID) == null)
            {
                string msg = "[" + this.Caption + "]" + resources.GetString("Msg2");
                outputMessage.Add(msg);
                return false;
            }

            return true;
        }
        #endregion
    }
}
