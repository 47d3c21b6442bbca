/*
 * Service contracts for the portal layer: loading a page by id or code, reading and saving
 * per-application portal settings, and fetching navigation entries. Every member takes an
 * application Guid, so all data is scoped per application.
 */
using GALREVAN.Framework.Business;
using GALREVAN.PortalMng.Business.Models;
using GALREVAN.WidgetMng.Entities;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace GALREVAN.PortalMng.Business
{
    public interface IPortalPageService
    {
        Task<PortalPageDto> FindAsync(Guid applicationId, Guid pageId);
        /// <summary>
        /// The extra flag lets a caller ask to bypass caching, while the two-argument form gives no
        /// such choice.
        /// </summary>
        Task<PortalPageDto> FindAsync(Guid applicationId, Guid pageId, bool ignoreCache);

        Task<PortalPageDto> FindByCodeAsync(Guid applicationId, string pageCode);
    }

    /// <summary>
    /// Marked obsolete, and the message names the replacement interface in MvcModules. Saving a
    /// setting takes the acting user.
    /// </summary>
    [Obsolete("Use GALREVAN.Framework.MvcModules.IPortalSettingService instead.")]
    public interface IPortalSettingService
    {
        Task<PortalSetting> GetPortalSetting(Guid applicationId);
        Task<PortalSetting> SetPortalSetting(Guid applicationId, PortalSetting portalSetting, RequestUser actor);
    }
    public interface INavigationPortalService
    {
        Task<IEnumerable<PortalNavigationEntity>> GetNavigationsAsync(Guid applicationId, string type);
        /// <summary>
        /// This overload adds optional publish-date bounds to the navigation query.
        /// </summary>
        Task<IEnumerable<PortalNavigationEntity>> GetNavigationsAsync(Guid applicationId, string type, DateTime? publishStartDate,
             DateTime? publishEndDate);

        Task<PortalNavigationEntity> GetNavigationByCodeAsync(Guid applicationId, string code);
    }
}
