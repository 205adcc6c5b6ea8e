/*
 * Implements a function-button action that goes back to the previous screen, reporting
 * ChangePrePage as its code. Its only own data is ActionFlag. The design-time stream writes a 2000
 * marker and then the flag as a boolean. The compiled stream appends the flag as an Int32 after
 * the base data, and the uncompiler reads it back in the same order.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Data;

namespace Vallera.DalmeRio.Component.Buttons
{
    public class FunReturnPrvScreen : AbstractFunction
    {

        #region AbstractFunction 成員

        public override Functions FunctionCode
        {
            get
            {
                return Functions.ChangePrePage;
            }
        }

        #endregion

        public FunReturnPrvScreen(SF_FunctionButton source)
            : base(source)
        {
        }

        public override void OnSaveToStream(PersistentWriter writer, PersistentArgs args)
        {
            writer.Write(2000);
            writer.Write(this.ActionFlag);
        }

        public override void OnLoadFromStream(PersistentReader reader, PersistentArgs args)
        {
            // The marker is read only to advance past it, so any stored value loads the same way.
            reader.ReadInt32();
            this.ActionFlag = reader.ReadBoolean();

        }

        public override void Compiler(BaseComponent c, System.Data.DataSet resData, System.IO.Stream stream)
        {
            base.Compiler(c, resData, stream);

            BinaryWriter writer = new BinaryWriter(stream);
            // The flag is written as 0 or 1; on the way back, Convert.ToBoolean treats any
            // non-zero value as true.
            writer.Write(Convert.ToInt32(this.ActionFlag));
        }

        public override void Uncompiler(int version, BaseComponent c, DataSet ds, Stream stream)
        {
            base.Uncompiler(version, c, ds, stream);
            BinaryReader reader = new BinaryReader(stream);
            this.ActionFlag = Convert.ToBoolean(reader.ReadInt32());
        }
    }
}
