/*
 * Holds a design editor's document state: the owning editor, root component, selection set,
 * project and designer host. It starts with no root and an empty selection.
 */
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Component;
namespace Vallera.DalmeRio.Design
{
    //此处用于保存设计器类中管理文档本身的数据
    class DesignDocument
    {
        DesignEditor _editor;

        BaseComponent _root;
        SelectionCollection _selections;
        IProject _project;
        DesignerHost _designerHost;

        public DesignDocument(DesignEditor editor)
        {
            _editor=editor;
            _root=null;
            _selections=new SelectionCollection();            
        }
        
    }
}
