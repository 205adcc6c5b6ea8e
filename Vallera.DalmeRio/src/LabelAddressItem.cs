/*
 * Holds one label's number, name and code address. An address of uint.MaxValue and a number of -1
 * mark values not yet set. ToString prints, for example, number 3, name L and address 0x1A as "03,
 * L, 0000001A" followed by CRLF.
 */
namespace Vallera.DalmeRio
{
	public class LabelAddressItem
	{
		private uint fAddress;
		private string fLabelName;
		private int fLabelNo;

		public LabelAddressItem()
		{
			this.fAddress = uint.MaxValue;
			this.fLabelName = "";
			this.fLabelNo = -1;
		}

		public uint Address
		{
			get
			{
				return this.fAddress;
			}
			set
			{
				this.fAddress = value;
			}
		}

		public string LabelName
		{
			get
			{
				return this.fLabelName;
			}
			set
			{
				this.fLabelName = value;
			}
		}

		public int LabelNo
		{
			get
			{
				return this.fLabelNo;
			}
			set
			{
				this.fLabelNo = value;
			}
		}

		public override string ToString()
		{
			return this.LabelNo.ToString( "D2" ) + ", " + this.fLabelName + ", " + this.fAddress.ToString( "X8" ) + "\r\n";
		}
	}
}
