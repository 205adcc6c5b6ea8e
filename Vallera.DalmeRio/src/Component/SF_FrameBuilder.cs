/*
 * Creates SF_Frame screens for the designer: class ID "SF_Window" gives a Window-type frame and
 * any other ID gives a BaseScreen-type frame. It also supplies the frame's checker, compiler,
 * uncompiler and toolbox image. InitialComponent then fills the new frame's font table from the
 * project's language items.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;

using Vallera.DalmeRio;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;


namespace Vallera.DalmeRio.Component
{
	public class SF_FrameBuilder : ComponentBuilder
	{
		public SF_FrameBuilder()
		{
		}
        
        //此時你呼叫 component.Name 多半會 null, 建議你把初始化移到 CreateComponent 或 AfterAdded 內
        public override void InitialComponent(BaseComponent component, IProject project)
        {
            SF_Frame frame = component as SF_Frame;
            //設定預設的系統語系
            LanguageManager lngMgr = (LanguageManager) project.GetManager("LanguageManager");
            foreach(LngItem litem in lngMgr.GetAllLngItem())
            {
                // Items with LngID 0 get no font entry; every other item's font is stored under
                // its ID, replacing any entry already there.
                if(litem.LngID == 0) continue;
                frame.PropFonts.Fonts[litem.ID] = litem.LngFont;	//加一個新index
            }
        }

		public override BaseComponent CreateComponent(string classID)
		{
			SF_Frame c;
            // Any other ID, including null, produces a BaseScreen-type frame.
            if(classID == "SF_Window")
			    c = new SF_Frame(ScreenTypes.Window);
            else
                c = new SF_Frame(ScreenTypes.BaseScreen);
            return c;
		}

		public override Vallera.DalmeRio.Compiler.BaseComponentChecked CreateCheck(string classID)
		{
			return new Vallera.DalmeRio.Compiler.SF_FrameChecked();
		}

		public override Vallera.DalmeRio.Compiler.BaseComponentCompiler CreateCompiler(string classID)
		{
			return new Vallera.DalmeRio.Compiler.SF_FrameCompiler();
		}

		public override System.Drawing.Image CreateImage(string classID)
		{
			System.IO.Stream s = this.GetType().Assembly.GetManifestResourceStream("Vallera.DalmeRio.Component.SF_Frame.screen.bmp");
			// The image is decoded from a bitmap embedded in this assembly.
			return System.Drawing.Image.FromStream(s);
		}

		public override Vallera.DalmeRio.Compiler.BaseComponentUncompiler CreateUncompiler(string classID)
		{
			return new Vallera.DalmeRio.Compiler.SF_FrameUncompiler();
		}
	}
}
