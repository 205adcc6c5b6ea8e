/*
 * Validates a jog button component before it is compiled. The read tag, the write tag and, when a
 * limit is configured, the limit tag must each resolve to a variable in the project's variable
 * manager, must not be Bit typed, and must match the read tag's type. The MouseDown and MouseUp
 * events must also pass the inherited CheckMacro. Each failure posts a localized
 * ComponentErrorMessage for the component and its screen to the output pad, and checking continues
 * so that every problem is reported in one pass.
 */
using System;
using System.Resources;
using System.Reflection;

using Vallera.DalmeRio;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Compiler;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Project.F7000;


namespace Vallera.DalmeRio.Compiler
{
	/// <summary>
	/// SF_JogButtonChecked 的摘要描述。
	/// </summary>
	public class SF_JogButtonChecked : SF_ComponentChecked
	{
		public SF_JogButtonChecked()
		{
		}
		public override bool Checked(IProject project, Vallera.DalmeRio.Component.BaseComponent source)
		{
			bool Result = true;
			IPropertyService PropertyService = (IPropertyService)ServiceManager.GetService("PropertyService");
			WorkbenchService workbenchService = (WorkbenchService)ServiceManager.GetService("WorkbenchService");
			// All error messages in this method are sent to this pad.
			IOutputPad OutputPad = (IOutputPad)workbenchService.PadViewManager.FindViewByID("OutputPad");
							 

			VariableManager varManager =  (Vallera.DalmeRio.Project.F7000.VariableManager)project.GetManager("VariableManager");
			string codeLanguage = ServiceManager.WorkbenchService.UiLanguage ;
			// The resource base name ends in the workbench UI language, so each language needs its
			// own Checked_ resource set holding the Msg keys used below.
			ResourceManager myLng = new ResourceManager("Vallera.DalmeRio.Component.SF_JogButton.Resource.Checked_" + codeLanguage ,this.GetType().Assembly );
			Vallera.DalmeRio.Component.SF_JogButton com=  source as Vallera.DalmeRio.Component.SF_JogButton;

			//--------------------------------------------------------------------------
			// Check Read Tag
			// - Have tag in variable manager
			// - Tag Type check
			//--------------------------------------------------------------------------
			Variable tagR = null;
			// A null result means no variable in the project has the read tag's ID, including when
			// the ID was never set.
			tagR= varManager.GetVariable( com.PropFunction.PropReadTag.ID);
			if(tagR==null)
			{
				string msg =String.Format(myLng.GetString("Msg7") ,com.Name );
				OutputPad.Message(new ComponentErrorMessage(msg,project, com.GetScreen() , com  )); 
				Result = false;
			}
			else
			{
				// A Bit tag is rejected for reading; the same rule applies to the write tag
				// and the limit tag.
				if(tagR.Type==(int)Vallera.DalmeRio.DataTypes.Bit)
				{
					string msg =String.Format(myLng.GetString("Msg12"),com.Name , ((Vallera.DalmeRio.DataTypes)tagR.Type).ToString() );
					OutputPad.Message(new ComponentErrorMessage(msg ,project, com.GetScreen() , com )); 
					Result = false;
				}
			}

			
			//--------------------------------------------------------------------------
			// Check Write Tag
			// - Have tag in variable manager
			// - Tag Type check
			//--------------------------------------------------------------------------

			Variable tagW =null;
			// When no write tag is chosen, the component's write tag ID is overwritten with the
			// read tag ID. This changes the component itself, not only this check, and the write
			// checks below then test the read tag again.
			if(com.PropFunction.PropWriteTag.ID==Guid.Empty)
			{
				com.PropFunction.PropWriteTag.ID=com.PropFunction.PropReadTag.ID;
			}

			tagW = varManager.GetVariable(com.PropFunction.PropWriteTag.ID);
			if(tagW==null)
			{
				string msg = String.Format( myLng.GetString("Msg5"),com.Name );
				OutputPad.Message(new ComponentErrorMessage(msg ,project, com.GetScreen() , com  )); 
				Result = false;
			}
			else
			{
				if(tagW.Type==(int)Vallera.DalmeRio.DataTypes.Bit)
				{
					string msg = String.Format(myLng.GetString("Msg12"),com.Name , ((Vallera.DalmeRio.DataTypes)tagW.Type).ToString() );
					OutputPad.Message(new ComponentErrorMessage(msg ,project , com.GetScreen() , com )); 
					Result = false;
				}
			}




			// Compared only when both tags resolved, so a missing tag is reported once and not
			// again as a type mismatch. The message quotes the read tag's type.
			if ((tagR!=null) &&  (tagW !=null) && (tagR.Type!=tagW.Type))
			{
				string msg = String.Format(myLng.GetString("Msg15"),com.Name , ((Vallera.DalmeRio.DataTypes)tagR.Type).ToString());
				OutputPad.Message(new ComponentErrorMessage(msg ,project , com.GetScreen() , com )); 
				Result = false;
			}




			// tagL stays null unless LimitType is 1 and the limit tag resolves, which also skips
			// the type comparison further down.
			Variable tagL = null;
			// A limit tag is checked only when LimitType is 1; it must then be set, exist and not
			// be a Bit tag.
			if(com.PropFunction.LimitType==1)//有配置
			{
				// Each limit problem has its own message: Msg27 for an unset tag, Msg28 for an
				// unknown ID and Msg29 for a Bit tag.
				if(com.PropFunction.LimitTag.ID==Guid.Empty)
				{
					string msg = String.Format(myLng.GetString("Msg27"),com.Name );
					OutputPad.Message(new ComponentErrorMessage(msg ,project , com.GetScreen() , com  )); 
					Result = false;
				}
				else
				{
			tagL= varManager.GetVariable( com.PropFunction.LimitTag.ID);
					if(tagL==null)
					{
						string msg = String.Format(myLng.GetString("Msg28"),com.Name );
						OutputPad.Message(new ComponentErrorMessage(msg ,project , com.GetScreen() , com)); 
						Result = false;
					}
					else
					{
						if(tagL.Type==(int)Vallera.DalmeRio.DataTypes.Bit)
						{
							string msg = String.Format(myLng.GetString("Msg29"),com.Name , ((Vallera.DalmeRio.DataTypes)tagL.Type).ToString());
							OutputPad.Message(new ComponentErrorMessage(msg ,project , com.GetScreen() , com )); 
							Result = false;
						}
					}
				}
			}

			// The limit tag must have the same data type as the read tag. For example, a resolved
			// read tag and a resolved limit tag of different types give Msg30.
			if ((tagR!=null) && (tagL!=null) && (tagR.Type!=tagL.Type))
			{
				string msg = String.Format(myLng.GetString("Msg30"),com.Name, ((Vallera.DalmeRio.DataTypes)tagR.Type).ToString() );
				OutputPad.Message(new ComponentErrorMessage(msg ,project , com.GetScreen() , com )); 
				Result = false;
			}



			//--------------------------------------------------------------------------
			// Check Macro
			// - Click has macro
			//--------------------------------------------------------------------------
			if (!(CheckMacro( project, com ,"MouseDown" )))
			{
				string msg =String.Format(myLng.GetString("Msg26"),  com.Name);
				OutputPad.Message(new ComponentErrorMessage(msg ,project ,source.GetScreen() , source )); 
				Result= false;
			}

			if (!(CheckMacro( project, com ,"MouseUp" )))
			{
				string msg = String.Format(myLng.GetString("Msg25"),  com.Name);
				OutputPad.Message(new ComponentErrorMessage(msg ,project ,source.GetScreen() , source)); 
				Result= false;
			}
			// True only if none of the checks above set Result to false.
			return Result;
		}
	}
}
