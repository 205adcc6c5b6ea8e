/*
 * Pairs a register name with its address; ToString yields the name.
 */
namespace Vallera.DalmeRio.Device.TOHO
{
	public class RegisterStructure 
	{
		public int Address;
		public string RegisterName;
		
		public override string ToString()
		{
			return RegisterName;
		}
	}
}
