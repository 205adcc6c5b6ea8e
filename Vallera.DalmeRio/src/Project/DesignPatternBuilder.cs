/*
 * Picks the screen design pattern for an HMI device from its DesignPattern property. The value is
 * upper-cased before matching, so case does not matter: "sv2201" selects SV2201DesignPattern. Any
 * value that matches no case, including an empty one, gets a default pattern covering the device's
 * full area from the origin. The class is only a static factory, and its private constructor
 * prevents instances.
 */
using System;
using System.Reflection;
using System.Drawing;
using System.Drawing.Drawing2D;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Device;

namespace Vallera.DalmeRio.Project
{
	/// <summary>
	/// DesignPatternBuilder 的摘要說明。
	/// </summary>
	public class DesignPatternBuilder
	{
		private DesignPatternBuilder()
		{
		}
		public static Design.DesignPattern CreateDesignPattern(HmiDevice hmi)
		{
			string data_pattern = hmi.GetProperty("DesignPattern","").ToString().ToUpper();
			switch(data_pattern)
			{
				case "F7060M":
					return new F7060MDesignPattern();
				case "F7060T":
					return new F7060TDesignPattern();
				case "F7070":
					return new F7070DesignPattern();
				case "F7050":
					return new F7050DesignPattern();
				case "F7080":
					return new F7080DesignPattern();
				case "F7100":
					return new F7100DesignPattern();
				case "SV2201":
					return new SV2201DesignPattern();
				case "SV3231":
					return new SV3231DesignPattern();
				case "SV4201":
					return new SV4201DesignPattern();
				case "SV5231":
					return new SV5231DesignPattern();
				case "SV6201":
					return new SV6201DesignPattern();
				case "SV7231":
					return new SV7231DesignPattern();
				case "VP4131":
					return new VP4131DesignPattern();
					case "HA401":
					return new HA401DesignPattern();
				case "TEMP_1024X768":
					return new Temp_1024x768DesignPattern();
				case "TEMP_1280X800":
					return new Temp_1280x800DesignPattern();
				case "TEMP_1368X768":
					return new Temp_1368x768DesignPattern();
				default:
					// The fallback rectangle starts at (0,0) and uses the device size; an 800 by
					// 480 device gives Rectangle(0,0,800,480).
					return new DalmeRio.Design.DefaultDesignPattern(new Rectangle(0,0,hmi.Width,hmi.Height));
			}
		}
	}
}
