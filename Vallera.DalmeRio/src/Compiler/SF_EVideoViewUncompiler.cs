/*
 * Rebuilds an SF_EVideoView from compiled binary data. OnCreateComponent supplies an empty
 * component, and OnUncompiler lets the base class read its shared part of the stream before
 * reading this component's own data.
 */
using System.IO;
using System.Data;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Compiler;

namespace Vallera.DalmeRio.Compiler
{
	/// <summary>
	/// SF_EVideoViewUncompiler 的摘要描述。
	/// </summary>
	public class SF_EVideoViewUncompiler:SF_ComponentUncompiler
	{
        const int _ID = 96;
        public SF_EVideoViewUncompiler()
		{
		}
        #region 抽象方法的實作
        override protected BaseComponent OnCreateComponent()
        {
            return new SF_EVideoView();
        }

        override protected void OnUncompiler(IProject project,BaseComponent c,DataSet ds,Stream stream,int id)
        {
            base.OnUncompiler(project,c,ds,stream,id);
            BinaryReader reader = new BinaryReader(stream);
            SF_EVideoView component = c as SF_EVideoView;

            // Skips a 32-bit value that comes before the properties string, so that the string is
            // read from the correct position.
            reader.ReadInt32();

            component.Properties = StringProcess.ReadString(reader);
        }

        #endregion
	}
}
