/*
 * Factory for the keyboard button component. It gives the designer a new SF_KeyboardButton, its
 * toolbox image, checker, compiler and uncompiler. None of the methods uses classID.
 */
using System.Drawing;
using System.IO;

using Vallera.DalmeRio;
using Vallera.DalmeRio.Design;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Compiler;


namespace Vallera.DalmeRio.Component
{
	/// <summary>
	/// SF_KeyboardButtonBuilder 的摘要描述。
	/// </summary>
	public class SF_KeyboardButtonBuilder : ComponentBuilder
	{
		public SF_KeyboardButtonBuilder()
		{
		}

		public override BaseComponent CreateComponent(string classID)
		{
			return new SF_KeyboardButton();
		}

		public override Image CreateImage( string classID )
		{
			Stream myStream;
			// The toolbox image is loaded from an embedded bitmap in this assembly, and the
			// resource name must match exactly.
			myStream = this.GetType().Assembly.GetManifestResourceStream( "Vallera.DalmeRio.Component.SF_Numeric.Numeric.bmp" );
			return Image.FromStream( myStream );
		}

		public override BaseComponentChecked CreateCheck(string classID)
		{
			return new Vallera.DalmeRio.Compiler.SF_KeyboardButtonChecked();	//回傳格式檢查物件
		}	
		public override Vallera.DalmeRio.Compiler.BaseComponentCompiler CreateCompiler(string classID)
		{
			return new Vallera.DalmeRio.Compiler.SF_KeyboardButtonCompiler();	//回傳元件Compile物件
		}

		public override BaseComponentUncompiler CreateUncompiler(string classID)
		{
			return new SF_KeyboardButtonUncompiler();
		}
	}
}
