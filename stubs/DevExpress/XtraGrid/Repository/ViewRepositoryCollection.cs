// Stand-in for DevExpress DevExpress.XtraGrid.Repository.ViewRepositoryCollection, written from this project's callers.
using System.Collections.Generic;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Repository
{
    /// <summary>The views a grid control holds.</summary>
    public class ViewRepositoryCollection : List<BaseView>
    {
    }
}
