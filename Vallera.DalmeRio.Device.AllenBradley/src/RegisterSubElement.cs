/*
 * Holds a fixed name and integer value pair, used to match symbol text by name and sub-address
 * bits by value; ToString shows the name.
 */
namespace Vallera.DalmeRio.Device.AllenBradley
{
	/// <summary>
	/// Summary description for RegisterSubElement.
	/// </summary>
	public class RegisterSubElement
	{
		private string _name;
		private int  _value;
		public RegisterSubElement(string name,int value)
		{
			this._name = name;
			this._value = value;
		}
		public string Name
		{
			get{return _name;}
		}
		public int Value
		{
			get {return _value;}
		}
		public override string ToString()
		{
			return this.Name;
		}
	}
}
