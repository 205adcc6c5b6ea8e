using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Property;

namespace Vallera.DalmeRio.Compiler
{
    /// <summary>
    /// DalmeRio의 클래스 SF_NumericArrayUncompiler에 대한 요약 설명입니다.
    /// </summary>
    public class SF_NumericArrayUncompiler : SF_ComponentUncompiler
    {		
		public SF_NumericArrayUncompiler() 
			: base()
		{
			
		}

        private ArrayList ReadIntArray(CompileReader reader)
        {
            ArrayList list = new ArrayList();

            int count = reader.ReadInt32();
            for (int i = 0; i < count; i++)
            {
                list.Add(reader.ReadInt32());
            }
            return list;
        }

        private decimal ReadContent(CompileReader reader, DataTypes type, int DotSite)
        {
            decimal value = reader.ReadConstant(type);
            if (type != DataTypes.String)
            {
                value = value / Convert.ToDecimal(Math.Pow(10, DotSite));
            }
            return value;
        }

        /// <summary>
        /// 여기를 오버라이드해서 new 로 변수를 생성해 주세요.
        /// </summary>
        protected override BaseComponent OnCreateComponent()
        {
            return new SF_NumericArray();
        }
		
		/// <summary>
		/// 여기를 오버라이드해서 unComplier process를 구현해 주세요.
		/// </summary>
		protected override void OnUncompiler(IProject project,  BaseComponent c, System.Data.DataSet ds, Stream stream, int id)
		{
			base.OnUncompiler (project, c, ds, stream, id);

            SF_NumericArray n = (SF_NumericArray)c;
            
            CompileReader reader = new CompileReader(stream);
            
            DataTypes type = DataTypes.None;
            int version = reader.ReadInt32();
            n.PropAuthority = reader.ReadInt32();

            n.PropNumericArray.PropTag.ID = reader.ReadVarID(ds, ref n.PropNumericArray.PropTag.Name, ref type);

            n.PropNumericArray.DataShowMode = reader.ReadInt32();
            n.PropNumericArray.DisplayType = (NumericDisplayType)reader.ReadInt32();
            n.PropNumericArray.FillZero = reader.ReadBoolean();
            n.PropNumericArray.NumericLength = reader.ReadInt32();
            n.PropNumericArray.DotSite = reader.ReadInt32();

            n.PropText.ForeColor = reader.ReadColor();
            n.PropText.BackColor = reader.ReadColor();
            n.PropText.BackTransparent = reader.ReadBoolean();
            n.PropFont.Align = reader.ReadAlignment();

            n.PropNumericArray.IsReadOnly = reader.ReadBoolean();
            n.PropNumericArray.LineColor = reader.ReadColor();

            n.PropWidth = ReadIntArray(reader);
            n.PropHeight = ReadIntArray(reader);


            n.PropNumericRange.IsUse = reader.ReadBoolean();
            n.PropNumericRange.MaxType = reader.ReadInt32();
            n.PropNumericRange.Max_Constant = ReadContent(reader, type, n.PropNumericArray.DotSite);
            n.PropNumericRange.MaxVarID.ID = reader.ReadVarID(ds);
            n.PropNumericRange.MaxColorSet.ForeColor = reader.ReadColor();
            n.PropNumericRange.MaxColorSet.BackColor = reader.ReadColor();
            n.PropNumericRange.MaxColorSet.BackTransparent = reader.ReadBoolean();

            n.PropNumericRange.MinType = reader.ReadInt32();
            n.PropNumericRange.Min_Constant = ReadContent(reader, type, n.PropNumericArray.DotSite);
            n.PropNumericRange.MinVarID.ID = reader.ReadVarID(ds);
            n.PropNumericRange.MinColoSet.ForeColor = reader.ReadColor();
            n.PropNumericRange.MinColoSet.BackColor = reader.ReadColor();
            n.PropNumericRange.MinColoSet.BackTransparent = reader.ReadBoolean();

            n.PropShadow.IsUse = reader.ReadBoolean();
            n.PropShadow.ShadowColor = reader.ReadColor();
            n.PropShadow.Offset_X = reader.ReadInt32();
            n.PropShadow.Offset_Y = reader.ReadInt32();

            string name = reader.ReadString();
            float size = reader.ReadSingle();
            FontStyle style = reader.ReadFontStyle();

            n.PropFont.Font = new Font(name, size, style);

            n.PropEventTable.GetEvent("Setting").MacroCode = reader.ReadMacro(ds);

            if (version >= 1001)
            {
                n.PropKeyboard.Action = (KeyboardAction)reader.ReadInt32();
                n.PropKeyboard.ScreenNo = reader.ReadInt32();
            }
		}
    }
}
