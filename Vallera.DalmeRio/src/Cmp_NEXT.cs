/*
 * Emits the binary record for a NEXT instruction: its address, the function code, a parameter
 * count of one, an instruction-address operand type and the target address. The target comes from
 * ForAddress, not from the token line, so it stays uint.MaxValue unless set before CompileLine.
 */
using System.IO;
using System.Collections;

namespace Vallera.DalmeRio
{
    public class Cmp_NEXT : Cmp_Base
    {
        uint fForAddress;
 
        public Cmp_NEXT(int fncode)
            : base(fncode)
        {
            fForAddress = uint.MaxValue;
        }

        public uint ForAddress
        {
            set { fForAddress = value; }
            get { return fForAddress; }
        }

        public override bool CompileLine(ref uint address_count, MacroCollection line, BinaryWriter bw, ArrayList errlist)
        {
            bw.Write(address_count);
            address_count++;
            bw.Write(fFunCode);
            uint para_count = 1;
            bw.Write(para_count);
            bw.Write((int)SMLanguage.OPERTYPE.TOKEN_TYPE_INSTRUCT_ADDRESS);
            WriteAddress(bw, fForAddress);
            return true;
        }
    }
}
