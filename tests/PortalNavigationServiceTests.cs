/*
 * Checks that both PortalNavigationService classes list a menu type's published entries whose
 * publish window holds the asked one, over one in-memory NavigationService.
 */
using GALREVAN.WidgetMng.Business;
using GALREVAN.WidgetMng.Entities;

namespace GALREVAN.PortalMng.Business.Tests;

public class PortalNavigationServiceTests
{
    private static readonly Guid App = Guid.NewGuid();

    [Fact]
    public async Task BothServicesListThePublishedCurrentMenusOfTheType()
    {
        var navigation = new NavigationService();
        navigation.Add(App, new NavigationEntity { Name = "Trang chủ", Type = "main", IsPublish = true });
        navigation.Add(App, new NavigationEntity { Name = "Bầu cử", Type = "main", IsPublish = true, PublishStartDate = new DateTime(2019, 1, 1), PublishEndDate = new DateTime(2019, 12, 31) });
        navigation.Add(App, new NavigationEntity { Name = "Tết", Type = "main", IsPublish = true, PublishStartDate = new DateTime(2019, 1, 1) });
        // With no IsPublish set, this draft never shows. "Liên hệ" below belongs to another type.
        navigation.Add(App, new NavigationEntity { Name = "Nháp", Type = "main" });
        navigation.Add(App, new NavigationEntity { Name = "Liên hệ", Type = "footer", IsPublish = true });
        IPortalNavigationService[] services = { new PortalNavigationService(navigation), new Portal.PortalNavigationService(navigation) };
        var pastDay = new DateTime(2019, 6, 1);

        foreach (var service in services)
        {
            // With no dates, the menu that ended in 2019 is left out and the ones with no end
            // stay.
            Assert.Equal(new[] { "Trang chủ", "Tết" }, (await service.GetNavigationsAsync(App, "main")).Select(x => x.Name));
            // An ended menu comes back for a window it held; open ends hold any window.
            Assert.Equal(new[] { "Trang chủ", "Bầu cử", "Tết" }, (await service.GetNavigationsAsync(App, "main", pastDay, pastDay)).Select(x => x.Name));
            // From 2018 with no end, only "Trang chủ" holds: the other two start in 2019, after
            // the asked start.
            Assert.Equal(new[] { "Trang chủ" }, (await service.GetNavigationsAsync(App, "main", new DateTime(2018, 1, 1), null)).Select(x => x.Name));
        }
    }
}
