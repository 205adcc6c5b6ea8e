using System;
using System.Data;
using System.IO;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Service;

namespace Vallera.DalmeRio.Compiler
{
	/// <summary>
	/// Writes Screen.dat: every screen and its component tree, in the layout ScreenUncompiler
	/// reads.
	/// </summary>
	class ComponentCompiler
	{
		private ComponentCompiler()
		{
		}

		/// <summary>
		/// Record of one component: object ID, byte length of its body, the body its compiler
		/// writes, the child count, then the children in order.
		/// </summary>
		private static void CompilerComponent(ComponentService cs, BaseComponent component, DataSet dataset, BinaryWriter writer)
		{
			IComponentCompiler compiler = cs.CreateCompiler(component.ClassID) as IComponentCompiler;
			if (compiler == null)
				throw new Exception(string.Format("元件 {0} 沒有編譯器!", component.ClassID));

			MemoryStream body = new MemoryStream();
			compiler.Compiler(component, dataset, body);
			writer.Write(compiler.GetObjectID(component));
			writer.Write((int)body.Length);
			writer.Flush();
			body.WriteTo(writer.BaseStream);
			body.Close();

			int count = component.Components == null ? 0 : component.Components.Count;
			writer.Write(count);
			for (int i = 0; i < count; i++)
				CompilerComponent(cs, (BaseComponent)component.Components[i], dataset, writer);
		}

		public static void Output(DataSet dataset, IProject project, Stream stream)
		{
			ComponentService cs = (ComponentService)ServiceManager.GetService("ComponentService");
			BinaryWriter writer = new BinaryWriter(stream);
			writer.Write(1000);
			writer.Write(project.Screens.Count);
			foreach (BaseScreen screen in project.Screens)
				CompilerComponent(cs, screen, dataset, writer);
			writer.Flush();
		}
	}
}
