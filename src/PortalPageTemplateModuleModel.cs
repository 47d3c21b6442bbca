/*
 * Pairs an Id with a list of page module info entries, like PortalPageModuleModel.
 */
using GALREVAN.Framework.Entities.Interfaces;
using GALREVAN.WidgetMng.Entities;

namespace GALREVAN.PortalMng.Business;
public class PortalPageTemplateModuleModel : IIdEntity
{
    public Guid Id { get; set; }
    public List<PageModuleInfo> PageModulesInfo { get; set; }
}
