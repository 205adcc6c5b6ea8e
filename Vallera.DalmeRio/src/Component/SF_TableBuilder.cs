/*
 * Factory for the table component and its checker, compiler and uncompiler, which also gives a new
 * table colors that contrast with the design screen it is placed on.
 */
using System.IO;
using System.Drawing;
using System.Windows.Forms;

using Vallera.DalmeRio;
using Vallera.DalmeRio.Design;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Compiler;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;

namespace Vallera.DalmeRio.Component
{
	/// <summary>
	/// ComponentBuilder 類別的摘要描述。
	/// </summary>
	public class SF_TableBuilder : ComponentBuilder
	{
		public SF_TableBuilder()
		{
		}

		#region Override
		public override BaseComponent CreateComponent(string classID)
		{
			return new SF_Table();
		}

		public override BaseComponentChecked CreateCheck(string classID)
		{
			return new SF_TableChecked();
		}

		public override BaseComponentCompiler CreateCompiler(string classID)
		{
            return new SF_TableCompiler();
		}

		public override BaseComponentUncompiler CreateUncompiler(string classID)
		{
			return new SF_TableUncompiler();
		}

		public override System.Drawing.Image CreateImage(string classID)
		{
			// The toolbox image is read from a bitmap embedded in this assembly.
			Stream s = this.GetType().Assembly.GetManifestResourceStream("Vallera.DalmeRio.Component.SF_Numeric.Numeric.bmp");
			return System.Drawing.Image.FromStream(s);
		}

		public override void InitialComponent(BaseComponent component, IProject project)
		{
			base.InitialComponent(component, project);

			SF_Table table = component as SF_Table;

		    WorkbenchService w = ServiceManager.GetService("WorkbenchService") as WorkbenchService;
			// Without a workbench service or an active design window, only the base initialization
			// applies.
			if(w==null)return;

            IDesignWindow view = w.ActiveDocument as IDesignWindow;
            if (view == null) return;

            BaseScreen frame = view.DesignSurface.Frame as BaseScreen;

            Color foreColor = Color.White;
		    Color backColor = Color.Black;

            // GetBrightness gives lightness from 0 to 1: a white screen (1.0) yields black text
            // and lines on white, while navy (about 0.25) keeps white on black.
            if (frame.BackColor.GetBrightness() > 0.5)
		    {
		        foreColor = Color.Black;
                backColor = Color.White;
		    }

            // Background, text, grid lines and border all take the chosen pair so the whole table
            // matches.
            table.BackColor = backColor;

            table.PropText.BackColor = backColor;
            table.PropText.ForeColor = foreColor;

            table.PropTable.LineColor = foreColor;
            table.PropBorder.BorderColor = foreColor;
		}
		#endregion

	}
}
