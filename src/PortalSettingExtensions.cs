using GALREVAN.UrlMng.Business;
using System;
using System.Threading.Tasks;

namespace GALREVAN.PortalMng.Business
{
    /// <summary>
    /// Helpers that turn the default page addresses held in a PortalSetting into page IDs by asking
    /// the URL management service, scoped to one application ID.
    /// </summary>
    public static class PortalSettingExtensions
    {
        /*
         * Lấy ID trang mặc định xem bài viết.
         */
        public static async Task<Guid?> GetDefaultArticlePageId(this PortalSetting portalSetting, Guid appId, IUrlMngService urlMngService)
        {
            // Looks up DefaultArticlePageUrl; the result depends on what the URL service holds at
            // call time, not on the setting alone.
            return await GetDefaultPageId(appId, portalSetting.DefaultArticlePageUrl, urlMngService);
        }

        /*
         * Lấy ID trang mặc trại xem chủ đề.
         */
        public static async Task<Guid?> GetDefaultCategoryPageId(this PortalSetting portalSetting, Guid appId, IUrlMngService urlMngService)
        {
            // Resolves DefaultCategoryPageUrl, the same lookup as the article helper.
            return await GetDefaultPageId(appId, portalSetting.DefaultCategoryPageUrl, urlMngService);
        }

        /*
         * Lấy ID trang mặc trại xem chủ đề cấp 2.
         */
        public static async Task<Guid?> GetDefaultCategoryLevel2PageId(this PortalSetting portalSetting, Guid appId, IUrlMngService urlMngService)
        {
            // Resolves DefaultCategoryLevel2PageUrl, the same lookup as the article helper.
            return await GetDefaultPageId(appId, portalSetting.DefaultCategoryLevel2PageUrl, urlMngService);
        }

        /*
         * Lấy ID trang mặc định theo đường dẫn.
         */
        private static async Task<Guid?> GetDefaultPageId(Guid appId, string defaultUrl, IUrlMngService urlMngService)
        {

            // Null comes back if the address is not registered, has no related object, or its
            // ObjectId is not a Guid string; callers must handle a missing page.
            if (Guid.TryParse((await urlMngService.FindByUriAsync(appId, defaultUrl))?.RelatedObj?.ObjectId, out var objectId))
            {
                return objectId;
            }
            return null;
        }
    }
}
