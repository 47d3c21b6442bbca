/*
 * Contract for fetching the navigation entities of one application by type, optionally bounded by
 * publish start and end dates.
 */
using GALREVAN.WidgetMng.Entities;

namespace GALREVAN.PortalMng.Business
{
    public interface IPortalNavigationService
    {
        Task<IEnumerable<NavigationEntity>> GetNavigationsAsync(Guid applicationId, string type);
        Task<IEnumerable<NavigationEntity>> GetNavigationsAsync(Guid applicationId, string type, DateTime? publishStartDate, DateTime? publishEndDate);
    }
}
