/*
 * Checks a text box before compiling and writes each problem to the output pad. Checked runs every
 * check even after one fails, so all errors are listed, and returns false if any check failed.
 * Checked sets the fields _outputPad, _component and _vm that CheckVariable reads, so
 * CheckVariable is only valid after that setup. The checks are the base checks, an input tag that
 * is set, exists and is a String, a Bit detonate tag when DetonateType is not zero, and, for a
 * window keyboard, a target screen that exists and is a Dialog.
 */
using System;
using System.Resources;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.UI;

namespace Vallera.DalmeRio.Compiler
{
	public class SF_TextBoxChecked : SF_ComponentChecked
	{
		const string ResourceSpace="Vallera.DalmeRio.Component.SF_TextBox.Resource.Check";

		private IOutputPad _outputPad;
		private SF_TextBox _component;
		private VariableManager _vm;

		public SF_TextBoxChecked()
		{
		}

		public override bool Checked(IProject project, BaseComponent source)
		{
			bool isOK=true;

			IPropertyService ps=(IPropertyService)ServiceManager.GetService("PropertyService");
			// The resource name is ResourceSpace with the UI language appended, so each language
			// loads its own message set.
			ResourceManager resource=new ResourceManager(
				ResourceSpace+ServiceManager.WorkbenchService.UiLanguage,
				base.GetType().Assembly);
			WorkbenchService _workService=(WorkbenchService)ServiceManager.GetService("WorkbenchService");
			_outputPad=(IOutputPad)_workService.PadViewManager.FindViewByID("OutputPad");

			_component=source as SF_TextBox;
			_vm=(VariableManager)project.GetManager("VariableManager");

			if(_component==null)
			{
				string errMsg=resource.GetString("ErrorMsg0");
				_outputPad.Message( new ComponentErrorMessage( errMsg , project , source.GetScreen() , source ) );
				isOK=false;
			}
			if(!base.Checked(project, source))
			{
				isOK=false;
			}
			//Variable Input
			string err1=string.Format( resource.GetString("ErrorMsg1") , _component.Name );
			string err2=string.Format( resource.GetString("ErrorMsg2") , _component.Name );
			string err3=resource.GetString("ErrorMsg5");
			// The type array lists String twice; only String tags can match either entry.
			if( !CheckVariable( 
				project , source ,
				_component.PropTextBox.Tag.ID , new DataTypes[]{DataTypes.String , DataTypes.String},
				_component.Name ,
				err1 ,
				err2 ,
				err3
				)
				)
			{
				isOK=false;
			}

			err1=string.Format( resource.GetString("ErrorMsg3") , _component.Name );
			err2=string.Format( resource.GetString("ErrorMsg4") , _component.Name );
			err3=resource.GetString("ErrorMsg6");
			// The detonate tag is checked only when DetonateType is not zero; otherwise it may be
			// left empty.
			if( _component.PropTextBox.DetonateType!=0 )
			{
				if( !CheckVariable( 
					project , source ,
					_component.PropTextBox.DetonateTag.ID , new DataTypes[]{DataTypes.Bit},
					_component.Name ,
					err1 ,
					err2 ,
					err3
					)
					)
				{
					isOK=false;
				}
			}

			if(_component.PropKeyboard.Action==Property.KeyboardAction.Window)
			{
				// The screen number is looked up in the project; a null result and a screen that
				// is not a Dialog give different messages.
				BaseScreen scrn=project.Screens.GetScreen(_component.PropKeyboard.ScreenNo);
				if ( scrn == null ) // 0 -> 「格?1」
				{
					string errMsg=string.Format( resource.GetString("ErrorMsg7") , _component.Name);
					_outputPad.Message( new ComponentErrorMessage( errMsg , project , source.GetScreen() , source ) );
					isOK = false;
				}
				else if( scrn.ScreenType != ScreenTypes.Dialog )
				{
					string errMsg=string.Format( resource.GetString("ErrorMsg8") , _component.Name);
					_outputPad.Message( new ComponentErrorMessage( errMsg , project , source.GetScreen() , source ) );
					isOK = false;
				}
			}

			return isOK;
		}

		/// <summary>
		/// Reports at most one message per call and stops at the first failure: an empty GUID gives
		/// ErrorMsg1, an unknown variable gives ErrorMsg2, and a type outside types gives
		/// ErrorMsg3.
		/// </summary>
		private bool CheckVariable(
			IProject project , BaseComponent source ,
			Guid SourceTag , DataTypes[] types	,
			string ElementName , string ErrorMsg1 , string ErrorMsg2 , string ErrorMsg3
			)
		{
			if( SourceTag == Guid.Empty )
			{
				//no variable assigned
				_outputPad.Message( new ComponentErrorMessage( ErrorMsg1 , project , source.GetScreen() , source ) );
				return false;
			}

			Variable tag=_vm.GetVariable( SourceTag );
			if( tag == null )
			{
				//不?在此??位
				_outputPad.Message( new ComponentErrorMessage( ErrorMsg2 , project , source.GetScreen() , source ) );
				return false;
			}

			bool isOK=false;
			foreach(DataTypes type   in   types)  
			{  

				// The variable's int type is compared with each enum value cast to int.
				if( tag.Type == (int)type )
				{
					isOK=true;
					break;
				}
			}

			if(isOK==false)
			{
				// ErrorMsg3 is formatted with the element name as {0} and the variable's type name
				// as {1}.
				string err=string.Format(
					ErrorMsg3,
					ElementName,
					((DataTypes)tag.Type).ToString()
					);
				_outputPad.Message( new ComponentErrorMessage( err , project , source.GetScreen() , source ) );
				return false;
			}

			return isOK;
		}
	}
}
