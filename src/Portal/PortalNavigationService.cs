/*
 * Reads published navigation entries for an application and type by passing them to the injected
 * navigation service, with the publish flag always set to true and the publish date bounds
 * forwarded unchanged.
 */
using GALREVAN.WidgetMng.Business;
using GALREVAN.WidgetMng.Entities;
using GALREVAN.WidgetMng.Models.Navigation;

namespace GALREVAN.PortalMng.Business.Portal;

public class PortalNavigationService : IPortalNavigationService
{
    private readonly INavigationService _navigationService;

    public PortalNavigationService(INavigationService navigationService)
    {
        _navigationService = navigationService;
    }

    public async Task<IEnumerable<NavigationEntity>> GetNavigationsAsync(Guid applicationId, string type)
    {
        // Uses the current local time for both bounds. DateTime.Now is read twice, so the two
        // values can differ by a few ticks.
        return await GetNavigationsAsync(applicationId, type, DateTime.Now, DateTime.Now);
    }
    public async Task<IEnumerable<NavigationEntity>> GetNavigationsAsync(Guid applicationId, string type, DateTime? publishStartDate, DateTime? publishEndDate)
    {
        return await _navigationService.ListAllAsync(applicationId, new NavigationQueryModel
        {
            Type = type,
            IsPublish = true,
            PublishStartDate = publishStartDate,
            PublishEndDate = publishEndDate
        });
    }
}
