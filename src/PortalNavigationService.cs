/*
 * Wraps the injected navigation service for the portal. Both overloads end in one ListAllAsync
 * call whose query always asks for published entries, and the shorter overload fills in the
 * current time for both dates.
 */
using GALREVAN.WidgetMng.Business;
using GALREVAN.WidgetMng.Entities;
using GALREVAN.WidgetMng.Models.Navigation;

namespace GALREVAN.PortalMng.Business;

public class PortalNavigationService: IPortalNavigationService
{
    private readonly INavigationService _navigationService;
    
    public PortalNavigationService(INavigationService navigationService)
    {
        _navigationService = navigationService;
    }
    public async Task<IEnumerable<NavigationEntity>> GetNavigationsAsync(Guid applicationId, string type)
    {
        // Uses the local clock, not UTC, for both bounds.
        return await GetNavigationsAsync(applicationId, type, DateTime.Now, DateTime.Now);
    }
    public async Task<IEnumerable<NavigationEntity>> GetNavigationsAsync(Guid applicationId, string type, DateTime? publishStartDate, DateTime? publishEndDate)
    {
        // Null dates are passed through unchanged, and ListAllAsync decides how they filter.
        return await _navigationService.ListAllAsync(applicationId, new NavigationQueryModel { Type = type, IsPublish = true, PublishStartDate = publishStartDate, PublishEndDate = publishEndDate });
    }
}
