/*
 * Plain data holders for analog and digital entries, each keyed by a Guid and carrying a tag name
 * and a caption.
 */
using System;

namespace Vallera.DalmeRio.Project.F7000
{
    public class AnalogyStructure
    {
        public Guid Index;
        public string TagName;
        public string Reckon;
        public string CompareText;
        public string Caption;
    }

    public class DigitalStructure
    {
        public Guid Index;
        public string TagName;
        public string Detonate;
        public string Caption;
    }


}
