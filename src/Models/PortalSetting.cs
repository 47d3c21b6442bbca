/*
 * Configuration objects for a portal site. PortalSetting gives every per-site value a default:
 * branding, relative URLs of system and default category and article pages, SEO metadata,
 * analytics and social ids, image-proxy and cache settings. WebPortalSetting adds nothing, and the
 * extensions read their default page URLs from it. ImgProxyPortalSetting and CacheSetting hold
 * just the proxy and cache subsets, while IImgProxyPortalSetting and ICacheSetting let code depend
 * on only those subsets.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using GALREVAN.Framework.MvcModules;

namespace GALREVAN.PortalMng.Business.Models
{
    /// <summary>
    /// Empty subclass, so a WebPortalSetting carries exactly the values and defaults of
    /// PortalSetting.
    /// </summary>
    public class WebPortalSetting : PortalSetting, IPortalSetting, IImgProxyPortalSetting, ICacheSetting
    {
    }

    public class PortalSetting : IPortalSetting, IImgProxyPortalSetting, ICacheSetting
    {
        public string SiteDomains { get; set; } = "";
        public string SiteName { get; set; } = "";
        public string SiteTitle { get; set; } = "Cổng thông tin";
        public string FaviconUrl { get; set; } = "/favicon.ico";
        public string LogoUrl { get; set; } = "/images/logo.png";
        public string LogoNewsUrl { get; set; } = "/images/logo-bao-quatabex-binh.png";
        public string LogoNewsNoBackgroundUrl { get; set; } = "/images/logo-bao-quatabex-binh-khong-nen.png";

        /// <summary>
        /// Page URLs are relative paths. The extensions resolve the article, category and level-2
        /// category ones to page ids through IUrlMngService, so those must match a URL registered
        /// for the application or the lookup yields null.
        /// </summary>
        public string HomePageUrl { get; set; } = "/default_home";
        public string LoginPageUrl { get; set; } = "/default_login";
        public string RegisterUrl { get; set; } = "/default_register";
        public string GoogleRegisterUrl { get; set; } = "/default_google_register";
        public string FacebookRegisterUrl { get; set; } = "/default_facebook_register";
        public string ZaloRegisterUrl { get; set; } = "/default_zalo_register";

        /// <summary>
        /// Has no initializer, unlike its neighbours, so it stays null until assigned.
        /// </summary>
        public string UserEmailActivationUrl { get; set; }

        public string AccountHomepageUrl { get; set; } = "/default_account";
        public string AccountProfileEditUrl { get; set; } = "/default_profile";
        public string AccountChangePasswordUrl { get; set; } = "/default_change_password";
        public string MyFavoritePageUrl { get; set; } = "/account/my-favorite";
        public string MyNotificationPageUrl { get; set; } = "/account/my-notification";
        public string AccountForgotPasswordUrl { get; set; } = "/default_forgot_password";
        public string AccountPasswordRecoveryUrl { get; set; } = "/default_password_recovery";

        public string NotificationPageUrl { get; set; } = "/default_notification";

        public string UserPasswordRecoveryVerificationUrl { get; set; } = "/account/activation";

        public string DefaultKeywordPageUrl { get; set; } = "/default_keyword";
        public string PageErrorUrl { get; set; } = "/default_error";
        public string Page404Url { get; set; } = "/default_404";
        public string Page403Url { get; set; } = "/default_403";

        public string NewsNewspaper { get; set; } = "/news_newspaper";
        public string WeekendNewspaper { get; set; } = "/weekend_newspaper";
        public string SpecialNewspaper { get; set; } = "/special_newspaper";

        /// <summary>
        /// Read by GetDefaultCategoryPageId; DefaultCategoryLevel2PageUrl below is read the same
        /// way by GetDefaultCategoryLevel2PageId.
        /// </summary>
        public string DefaultCategoryPageUrl { get; set; } = "/default_category";
        public string DefaultCategoryImagePageUrl { get; set; } = "/default_category_image";
        public string DefaultCategoryVideoPageUrl { get; set; } = "/default_category_video";
        public string DefaultCategoryPodcastPageUrl { get; set; } = "/default_category_podcast";
        public string DefaultCategoryLevel2PageUrl { get; set; } = "/default_category_level2";
        public string DefaultSearchPageUrl { get; set; } = "/default_search";
        /// <summary>
        /// Also has no initializer, so it is null until assigned.
        /// </summary>
        public string DefaultKeyword { get; set; }
        /// <summary>
        /// Used by GetDefaultArticlePageId whenever the caller passes no URL of its own.
        /// </summary>
        public string DefaultArticlePageUrl { get; set; } = "/default_article";
        public string DefaultArticleVideoPageUrl { get; set; } = "/default_article_video";
        public string DefaultArticlePodcastPageUrl { get; set; } = "/default_article_podcast";
        public string DefaultArticleVertical { get; set; } = "/default_article_vertical";
        public string DefaultArticleImagePageUrl { get; set; } = "/default_article_image";
        public string DefaultNewspaperArticlePageUrl { get; set; } = "/default_newspaper_article";
        public string DefaultNewspaperArticleDetailPageUrl { get; set; } = "/default_newspaper_article_detail";

        public string SeoDescription { get; set; } = "Cổng thông tin phát triển bới CalraNo";
        public string SeoCopyright { get; set; } = "Bản quyền thuộc về Báo Quatabex Bình điện tử";
        public string SeoAuthor { get; set; } = "CalraNo";
        public string SeoKeywords { get; set; } = "Portal, Master Web, Cổng thông tin";

        public string GoogleSiteVerification { get; set; } = "";
        public string GoogleTag { get; set; } = "";
        public string Matomo { get; set; } = "";

        public string FbAppId { get; set; } = "";
        public string FbPageId { get; set; } = "";
        public string FbLink { get; set; } = "";

        public string RssUrl { get; set; } = "";
        public string Language { get; set; } = "vi-VN";
        public string AmpUrl { get; set; } = "";

        public string MetaRobot { get; set; } = "";
        public string GaConfiguration { get; set; } = "";

        /// <summary>
        /// These three are aliases with no storage of their own. UserLoginPageUrl reads and writes
        /// LoginPageUrl, and UserRegisterUrl maps to RegisterUrl. UserPasswordRecoveryUrl maps to
        /// AccountForgotPasswordUrl, not AccountPasswordRecoveryUrl. Setting either name of a pair
        /// therefore changes both.
        /// </summary>
        public string UserLoginPageUrl { get => LoginPageUrl; set => LoginPageUrl = value; }
        public string UserRegisterUrl { get => RegisterUrl; set => RegisterUrl = value; }
        public string UserPasswordRecoveryUrl { get => AccountForgotPasswordUrl; set => AccountForgotPasswordUrl = value; }
        public string EmailSetting { get; set; } = "";

        /// <summary>
        /// These four members satisfy IImgProxyPortalSetting, and proxying starts enabled.
        /// </summary>
        public bool ImgProxyEnable { get; set; } = true;
        public string ImgProxyHost { get; set; } = "https://imageproxy.portal.example/";
        public string ImgProxyKey { get; set; } = "YOUR_IMGPROXY_KEY";
        public string ImgProxySalt { get; set; } = "YOUR_IMGPROXY_SALT";

        /// <summary>
        /// Together with CacheQueryParams this satisfies ICacheSetting.
        /// </summary>
        public string CacheHost { get; set; } = "https://news-dev.portal.example";

        public string CacheQueryParams { get; set; }= "?generateHtml=true&password=YOUR_CACHE_PASSWORD";
    }

    /// <summary>
    /// Holds only the image-proxy subset with no defaults: ImgProxyEnable starts false and the
    /// strings start null, whereas in PortalSetting the proxy starts enabled.
    /// </summary>
    public class ImgProxyPortalSetting : IImgProxyPortalSetting
    {
        public bool ImgProxyEnable { get; set; }
        public string ImgProxyHost { get; set; }
        public string ImgProxyKey { get; set; }
        public string ImgProxySalt { get; set; }
    }

    /// <summary>
    /// Same cache fields as PortalSetting but without defaults, and it declares no interface.
    /// </summary>
    public class CacheSetting
    {
        public string CacheHost { get; set; }

        public string CacheQueryParams { get; set; }
    }
    /// <summary>
    /// Lets code that needs only image-proxy values accept a PortalSetting or an
    /// ImgProxyPortalSetting alike.
    /// </summary>
    public interface IImgProxyPortalSetting
    {
        bool ImgProxyEnable { get; set; }
        string ImgProxyHost { get; set; }
        string ImgProxyKey { get; set; }
        string ImgProxySalt { get; set; }
    }

    /// <summary>
    /// Implemented by PortalSetting and so by WebPortalSetting; it exposes only the cache host and
    /// its query string.
    /// </summary>
    public interface ICacheSetting
    {
        string CacheHost { get; set; }

        string CacheQueryParams { get; set; }
    }
}
