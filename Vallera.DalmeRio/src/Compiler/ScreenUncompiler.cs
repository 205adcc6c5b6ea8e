/*
 * Rebuilds a project's screens and their component trees from the binary Screen.dat file under the
 * source data path. Uncompiler opens the file, reads a leading int32, and hands the reader to
 * Uncompiler_1000v. That method reads the screen count and decodes each screen through the
 * recursive UncompilerComponent, which looks up a component uncompiler by class id through
 * GetUncompilerInterface. Every decoded component is recorded in the static _ComponentList. Once
 * all screens are added to the project, each recorded component's InitialCorelation runs, and then
 * the list is cleared.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Project;

namespace Vallera.DalmeRio.Compiler
{
    internal class ScreenUncompiler
    {
        private ScreenUncompiler()
        {
        }

        /// <summary>
        /// Finds the ClassTable row whose ID matches id. If there is none it returns null and
        /// leaves classID as passed in; otherwise it sets classID from the row's Guid column and
        /// asks the ComponentService for the uncompiler registered for that Guid.
        /// </summary>
        private static IComponentUncompiler GetUncompilerInterface(DataSet resource, int id, ref string classID)
        {
            DataTable tableClass = resource.Tables["ClassTable"];
            DataRow[] rows = tableClass.Select("ID=" + id.ToString());
            if (rows.Length == 0)
                return null;

            classID = (string)rows[0]["Guid"];

            ComponentService cs = (ComponentService)ServiceManager.GetService("ComponentService");
            return (cs.CreateUncompiler(classID) as IComponentUncompiler);
        }

        /// <summary>
        /// Each record holds an int32 class id, an int32 body length, the body, an int32 child
        /// count, and then that many child records, nested the same way.
        /// </summary>
        private static BaseComponent UncompilerComponent(IProject project, DataSet resource, BinaryReader reader)
        {
            int classId;
            string classGuid = "";
            long pos;
            int childCount;
            classId = reader.ReadInt32();    // ClassID
            // The end of the body is the stream position just after the length field plus the
            // length, e.g. position 8 and length 40 give 48.
            pos = reader.ReadInt32() + reader.BaseStream.Seek(0, SeekOrigin.Current);  // Length

            BaseComponent component;
            IComponentUncompiler uncompiler = GetUncompilerInterface(resource, classId, ref classGuid);

            component = uncompiler.Uncompiler(project, resource, reader.BaseStream, classId);
            component.ClassID = classGuid;
            // Jumping to the computed end puts the reader at the child count, however many bytes
            // the component uncompiler consumed.
            reader.BaseStream.Position = pos;
            childCount = reader.ReadInt32();                       // child count

            ComponentItem item = new ComponentItem();
            item.Component = component;
            item.Uncompiler = uncompiler;
            // Components are recorded before their children, so the list holds each tree in
            // pre-order.
            _ComponentList.Add(item);

            for (int i = 0; i < childCount; i++)
            {
                BaseComponent child = UncompilerComponent(project, resource, reader);
                child.Parent = component;
            }

            return component;
        }

        private class ComponentItem
        {
            public BaseComponent Component;
            public IComponentUncompiler Uncompiler;
        }


        private static
        ArrayList _ComponentList =
            new ArrayList();

        private static void Uncompiler_1000v(int version, DataSet ds, IProject project, BinaryReader reader)
        {
            ScreenCollection screens = project.Screens;
            int iCount = 0;
            
            iCount = reader.ReadInt32();
            for (int i = 0; i < iCount; i++)
            {
                BaseComponent comp = UncompilerComponent(project, ds, reader);
                screens.Add((BaseScreen)comp);
            }

            // Correlation runs only after every screen and child has been decoded and added, in
            // the order they were read.
            foreach (ComponentItem item in _ComponentList)
            {
                item.Uncompiler.InitialCorelation(project, item.Component);
            }
            _ComponentList.Clear();
        }

        public static void Uncompiler(DataSet dataset, IProject project, string sourceDataPath)
        {
            // sourceDataPath is joined by plain concatenation, so it must already end with a path
            // separator.
            Stream stream = new FileStream(sourceDataPath + "Project\\Screen.dat", FileMode.Open, FileAccess.Read);
            BinaryReader reader = new BinaryReader(stream);

            int version = reader.ReadInt32();
            Uncompiler_1000v(version, dataset, project, reader);
            stream.Close();
        }
    }
}
