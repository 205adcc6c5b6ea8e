/*
 * Feeds small XML texts to the shared HmiManager.Hmi and ControllerManager.Controller loaders,
 * then reads the panels and controllers back by ID, including IDs that were never loaded and so
 * give null.
 */
using System.IO;
using System.Text;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Device;
using Xunit;

namespace Vallera.Tests.Core
{
	public class DeviceListTests
	{
		/// <summary>
		/// The text is stored as UTF-8 bytes, and the stream starts at position 0, so the loaders
		/// read from the start.
		/// </summary>
		static Stream Xml(string text)
		{
			return new MemoryStream(Encoding.UTF8.GetBytes(text));
		}

		[Fact]
		public void HmiXmlGivesPanelsByIdWithSizeAndColourDepth()
		{
			HmiManager.Hmi.LoadFromStream(Xml(
				"<HMI><Module Name=\"Panel7\">" +
				"<Property Key=\"ID\" Type=\"System.Int32\" Value=\"65286\"/>" +
				"<Property Key=\"Width\" Type=\"System.Int32\" Value=\"800\"/>" +
				"<Property Key=\"Height\" Type=\"System.Int32\" Value=\"480\"/>" +
				"<Property Key=\"Color\" Type=\"System.String\" Value=\"Gray\"/>" +
				"<Property Key=\"Depth\" Type=\"System.Int32\" Value=\"16\"/>" +
				"</Module><Module Name=\"Panel4\">" +
				"<Property Key=\"ID\" Type=\"System.Int32\" Value=\"4\"/>" +
				"<Property Key=\"Width\" Type=\"System.Int32\" Value=\"480\"/>" +
				"<Property Key=\"Height\" Type=\"System.Int32\" Value=\"272\"/>" +
				"<Property Key=\"Depth\" Type=\"System.Int32\" Value=\"8\"/>" +
				"</Module></HMI>"));

			HmiDevice panel = HmiManager.Hmi.GetHmi(65286);
			Assert.Equal("Panel7", panel.Name);
			Assert.Equal(800, panel.Width);
			Assert.Equal(480, panel.Height);
			Assert.Equal(16, panel.Depth);
			// Only the bits above the low byte are compared, so whatever the low byte holds does
			// not affect the check.
			Assert.Equal(HmiColorType.Gray, panel.ColorType & ~(HmiColorType)0xFF);
			// Panel4 has no Color property and still loads, which gives two panels.
			Assert.Equal(2, HmiManager.Hmi.GetHmi().Length);
			Assert.Null(HmiManager.Hmi.GetHmi(5));
		}

		[Fact]
		public void PlcXmlGivesControllerProxiesById()
		{
			ControllerManager.Controller.LoadFromStream(Xml(
				"<PLC><Module><Information><ID>9001</ID><Company>Test</Company><Model>T-1</Model>" +
				"<File>t.xml</File><DllFile>T.dll</DllFile><ClassName>T.C</ClassName><Driver/>" +
				"<IsHMI>false</IsHMI><ConnectType>Ethernet</ConnectType><CommNature>Client</CommNature>" +
				"<Special/><DescribeResID/></Information></Module></PLC>"));

			ControllerProxy proxy = ControllerManager.Controller[9001];
			Assert.Equal("Test", proxy.Company);
			Assert.Equal("T-1", proxy.ModelName);
			Assert.Equal(ConnectType.Ethernet, proxy.ConnectType);
			Assert.Equal(CommNature.Client, proxy.CommNature);
			// DescribeResID is an empty element in the XML, and the proxy reports it as null.
			Assert.Null(proxy.DescribeResID);
			Assert.Null(ControllerManager.Controller[9002]);
		}
	}
}
