/*
 * Resolves the page Guid behind a default page URL from the portal settings. Each public extension
 * picks a URL from a WebPortalSetting and hands it to GetDefaultPageId. That method looks the URL
 * up through IUrlMngService for the given application and parses the related object's id.
 */
using GALREVAN.PortalMng.Business.Models;
using GALREVAN.UrlMng.Business;
using System;
using System.Threading.Tasks;

namespace GALREVAN.PortalMng.Business.Extensions
{
    public static class PortalSettingExtensions
    {
        public static async Task<Guid?> GetDefaultArticlePageId(this WebPortalSetting webPortalSetting, Guid appId, IUrlMngService urlMngService, string? articlePageUrl = "")
        {
            // A null or empty argument falls back to DefaultArticlePageUrl, so a caller can
            // override the article page on a single call without changing the settings.
            articlePageUrl = !string.IsNullOrEmpty(articlePageUrl) ? articlePageUrl : webPortalSetting.DefaultArticlePageUrl;

            return await GetDefaultPageId(appId, articlePageUrl, urlMngService);
        }

        public static async Task<Guid?> GetDefaultCategoryPageId(this WebPortalSetting webPortalSetting,Guid appId, IUrlMngService urlMngService)
        {
            return await GetDefaultPageId(appId, webPortalSetting.DefaultCategoryPageUrl, urlMngService);
        }

        public static async Task<Guid?> GetDefaultCategoryLevel2PageId(this WebPortalSetting webPortalSetting, Guid appId, IUrlMngService urlMngService)
        {
            return await GetDefaultPageId(appId, webPortalSetting.DefaultCategoryLevel2PageUrl, urlMngService);
        }

        private static async Task<Guid?> GetDefaultPageId(Guid appId, string defaultUrl, IUrlMngService urlMngService)
        {
            // Null flows through if the lookup finds nothing, the match has no RelatedObj, or
            // ObjectId is missing.
            var relatedObjId = (await urlMngService.FindByUriAsync(appId, defaultUrl))?.RelatedObj?.ObjectId;
            // Guid.TryParse turns a missing or malformed id into null instead of throwing.
            return Guid.TryParse(relatedObjId, out var pageId) ? pageId : null;
        }
    }
}
