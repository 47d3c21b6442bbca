/*
 * Holds a portal page's layout record: its own Id, the referenced layout's id, code, name, path
 * and content, plus a list of pane names.
 */
using GALREVAN.Framework.Entities.Interfaces;
using GALREVAN.WidgetMng.Entities.Interfaces;

namespace GALREVAN.PortalMng.Business;

public class PortalPageLayoutModel : IIdEntity, IPageLayout
{
    public Guid Id { get; set; }
    public Guid LayoutId { get ; set;  }
    public string LayoutCode { get ; set; }
    public string LayoutName { get ; set; }
    public string LayoutPath { get; set ; }
    public string LayoutContent { get ; set; }
    public List<string> LayoutPanes { get ; set ; }
}
