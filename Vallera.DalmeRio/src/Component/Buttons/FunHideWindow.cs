/*
 * Configures a button function, reported as Functions.HideWindow, that targets one window screen
 * by its page code. The action flag and target ID are stored in two formats: a design stream that
 * starts with a fixed code, and a compiled binary that follows the base class's data. DataChecked
 * confirms that the ID names an existing Window-type screen in the project and reports any failure
 * to the output pad.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.UI;
using System.IO;
using System.Resources;
using System.Reflection;

namespace Vallera.DalmeRio.Component.Buttons
{
    public class FunHideWindow : AbstractFunction
    {
        /// <summary>
        /// Matched against BaseScreen.PageCode. It defaults to 0 until it is set or loaded.
        /// </summary>
        public int WindowID = 0;

        public FunHideWindow(SF_FunctionButton source) :
            base(source)
        {
        }

        public override Functions FunctionCode
        {
            get { return Functions.HideWindow; }
        }

        public override Control GetPropertyPanel()
        {
            HideWindowPanel panel = new HideWindowPanel();
            panel.Project = this.Button.DesignerHost.Project;
            panel.PropFunction = this;
            panel.RedrawAllContent();
            panel.UpdateData();

            return panel;
        }


        /// <summary>
        /// Save functions to stream
        /// </summary>
        public override void OnSaveToStream(PersistentWriter writer, PersistentArgs args)
        {// 功能碼
            // The constant 2000 comes first, then the flag, then the ID. OnLoadFromStream must
            // read them in this same int, bool, int order.
            writer.Write(2000);

            // 同時動作設定
            writer.Write(this.ActionFlag);

            // 隱藏頁面
            writer.Write(this.WindowID);
        }

        public override void OnLoadFromStream(PersistentReader reader, PersistentArgs args)
        { // 功能碼
            // The code is read only to advance past it. Its value is never checked.
            int code = reader.ReadInt32();

            // 同時動作設定
            this.ActionFlag = reader.ReadBoolean();

            // 隱藏頁面
            this.WindowID = reader.ReadInt32();
        }

        public override bool  DataChecked(Project.IProject project)
        {
 	        // Starts true and turns false on either error, so a missing screen and a wrong screen
 	        // type each yield false.
 	        bool result = true;
            string msg = null;
            BaseScreen window = null;
	        
            IPropertyService propertyService = (IPropertyService)ServiceManager.GetService("PropertyService");
            WorkbenchService wbService = (WorkbenchService)ServiceManager.GetService("WorkbenchService");
            IOutputPad padview = (IOutputPad)wbService.PadViewManager.FindViewByID("OutputPad");

            // 載入重要訊息資源
            string lang = ServiceManager.WorkbenchService.UiLanguage;
            // The UI language suffix selects which localized resource set supplies the messages.
            string file_name = "Vallera.DalmeRio.Component.SF_FunctionButton.Resource.Checked_" + lang;
            ResourceManager rm = new ResourceManager(file_name, this.GetType().Assembly);

            // Takes the first screen whose PageCode equals WindowID. If several share that code,
            // later ones are ignored.
            foreach (BaseScreen screen in project.Screens)
            {
                if (screen.PageCode == this.WindowID)
                {
                    window = screen;
                    break;
                }
            }
            // 條件判斷
            if (window == null)
            {
                // Msg33 reports that no screen matches and Msg34 reports a non-Window type. Both
                // are formatted with the button's name.
                msg = string.Format(rm.GetString("Msg33"), this.Button.Name);
                padview.Message(new ComponentErrorMessage(msg, project, this.Button.GetScreen(), Button));
                result = false;
            }
            else if (window.ScreenType != ScreenTypes.Window)
            {
                msg = string.Format(rm.GetString("Msg34"), this.Button.Name);
                padview.Message(new ComponentErrorMessage(msg, project, this.Button.GetScreen(), Button));
                result = false;
            }

            return result;
        }

        #region IFunctionCompile 成員

        public override void Compiler(BaseComponent c, System.Data.DataSet resData, Stream stream)
        {
            base.Compiler(c, resData, stream);

            // After the base data, ActionFlag is written as an Int32 (0 or 1), then WindowID.
            // Uncompiler reads them back in that order.
            BinaryWriter writer = new BinaryWriter(stream);
            writer.Write(Convert.ToInt32(this.ActionFlag));
            writer.Write(this.WindowID);
        }

        public override void Uncompiler(int version, BaseComponent c, DataSet resData, Stream stream)
        {
             base.Uncompiler(version, c, resData, stream);

             BinaryReader reader = new BinaryReader(stream);
             // Any nonzero value becomes true.
             this.ActionFlag = Convert.ToBoolean(reader.ReadInt32());
             this.WindowID = reader.ReadInt32();
        }

        #endregion

        public override string GetHint(Project.IProject project)
        {
            // The hint is just the numeric ID, such as "5" for WindowID 5, not the screen's name.
            return WindowID.ToString();
        }
    }
}
