namespace GALREVAN.PortalMng.Business
{
    /// <summary>
    /// Portal-wide settings; every string defaults to a value or to empty rather than null, so
    /// readers can use them without null checks unless a caller sets null.
    /// </summary>
    public class PortalSetting : IImgProxyPortalSetting
    {
        /// <summary>
        /// Danh sách tên miền của portal (điều hướng tên miền, dùng cho tìm nội dung...)
        /// </summary>
        public string SiteDomains { get; set; } = "";

        /// <summary>
        /// Tên site
        /// </summary>
        public string SiteName { get; set; } = "";

        /// <summary>
        /// Tiêu đề trang
        /// </summary>
        public string SiteTitle { get; set; } = "Cổng thông tin";

        /// <summary>
        /// Đường dẫn file icon
        /// </summary>
        public string FaviconUrl { get; set; } = "/favicon.ico";

        /// <summary>
        /// Logo chính
        /// </summary>
        public string LogoUrl { get; set; } = "/images/logo.png";


        /// <summary>
        /// News logo path, relative to the site root like LogoUrl.
        /// </summary>
        public string LogoNewsUrl { get; set; } = "/images/logo-bao-demo.png";


        /// <summary>
        /// News logo variant without a background, relative to the site root.
        /// </summary>
        public string LogoNewsNoBackgroundUrl { get; set; } = "/images/logo-bao-demo-khong-nen.png";

        /// <summary>
        /// Đường dẫn trang chủ
        /// </summary>
        public string HomePageUrl { get; set; } = "/default_home";

        /// <summary>
        /// Đường dẫn trang đăng nhập
        /// </summary>
        public string LoginPageUrl { get; set; } = "/default_login";

        /// <summary>
        /// Đường dẫn đăng ký
        /// </summary>
        public string RegisterUrl { get; set; } = "/default_register";

        /// <summary>
        /// Đường dẫn đăng ký bằng tài khoản google
        /// </summary>
        public string GoogleRegisterUrl { get; set; } = "/default_google_register";

        /// <summary>
        /// Đường dẫn đăng ký bằng tài khoản facebook
        /// </summary>
        public string FacebookRegisterUrl { get; set; } = "/default_facebook_register";

        /// <summary>
        /// Đường dẫn đăng ký bằng tài khoản zalo
        /// </summary>
        public string ZaloRegisterUrl { get; set; } = "/default_zalo_register";

        /// <summary>
        /// Đường dẫn trang tài khoản của tôi
        /// </summary>
        public string AccountHomepageUrl { get; set; } = "/default_account";

        /// <summary>
        /// Đường dẫn trang sửa thông tin
        /// </summary>
        public string AccountProfileEditUrl { get; set; } = "/default_profile";

        /// <summary>
        /// Đường dẫn trang đổi mật khẩu
        /// </summary>
        public string AccountChangePasswordUrl { get; set; } = "/default_change_password";

        /// <summary>
        /// Đường dẫn trang quên mật khẩu
        /// </summary>
        public string AccountForgotPasswordUrl { get; set; } = "/default_forgot_password";

        /// <summary>
        /// Đường dẫn trang cấp mới mật khẩu
        /// </summary>
        public string AccountPasswordRecoveryUrl { get; set; } = "/default_password_recovery";

        /// <summary>
        /// Đường dẫn trang danh sách thông báo
        /// </summary>
        public string NotificationPageUrl { get; set; } = "/default_notification";

        /// <summary>
        /// Đường dẫn trang từ khóa mặc định (<see cref="Keyword"/>)
        /// </summary>
        public string DefaultKeywordPageUrl { get; set; } = "/default_keyword";

        /// <summary>
        /// Đường dẫn trang lỗi hệ thống
        /// </summary>
        public string PageErrorUrl { get; set; } = "/default_error";


        /// <summary>
        /// Đường dẫn trang lỗi hệ thống
        /// </summary>
        public string Page404Url { get; set; } = "/default_404";

        /// <summary>
        /// Đường dẫn trang lỗi hệ thống
        /// </summary>
        public string Page403Url { get; set; } = "/default_403";


        /// <summary>
        /// Đường dẫn trang chủ đề mặc định (<see cref="Category"/>)
        /// </summary>
        public string DefaultCategoryPageUrl { get; set; } = "/default_category";

        /// <summary>
        /// Đường dẫn trang chủ đề danh sach ảnh
        /// </summary>
        public string DefaultCategoryImagePageUrl { get; set; } = "/default_category_image";

        /// <summary>
        /// Đường dẫn trang chủ đề danh sách video
        /// </summary>
        public string DefaultCategoryVideoPageUrl { get; set; } = "/default_category_video";

        /// <summary>
        /// Đường dẫn trang chủ đề danh sách podcast
        /// </summary>
        public string DefaultCategoryPodcastPageUrl { get; set; } = "/default_category_podcast";


        /// <summary>
        /// Default page address for level-2 categories; GetDefaultCategoryLevel2PageId resolves its
        /// page ID through the URL service.
        /// </summary>
        public string DefaultCategoryLevel2PageUrl { get; set; } = "/default_category_level2";

        /// <summary>
        /// Đường dẫn trang tìm kiếm
        /// </summary>
        public string DefaultSearchPageUrl { get; set; } = "/default_search";

        /// <summary>
        /// Đường dẫn trang bài viết mặc định (<see cref="Article"/>)
        /// </summary>
        public string DefaultArticlePageUrl { get; set; } = "/default_article";

        /// <summary>
        /// Đường dẫn trang bài viết video
        /// </summary>
        public string DefaultArticleVideoPageUrl { get; set; } = "/default_article_video";

        /// <summary>
        /// Default page address for podcast articles; the same pattern as the other
        /// Default...PageUrl values.
        /// </summary>
        public string DefaultArticlePodcastPageUrl { get; set; } = "/default_article_podcast";

        /// <summary>
        /// Đường dẫn trang bài viết ảnh
        /// </summary>
        public string DefaultArticleImagePageUrl { get; set; } = "/default_article_image";

        /// <summary>
        /// Default page address for newspaper articles.
        /// </summary>
        public string DefaultNewspaperArticlePageUrl { get; set; } = "/default_newspaper_article";

        /// <summary>
        /// Default page address for the newspaper article detail view, kept separate from
        /// DefaultNewspaperArticlePageUrl.
        /// </summary>
        public string DefaultNewspaperArticleDetailPageUrl { get; set; } = "/default_newspaper_article_detail";

        /// <summary>
        /// Mô tả được tìm thấy trên kết quả tìm kiếm Google, Bing, ...
        /// </summary>
        public string SeoDescription { get; set; } = "Cổng thông tin phát triển bới DemoCorp";

        /// <summary>
        /// Bản quyền trên site
        /// </summary>
        public string SeoCopyright { get; set; } = "DemoCorp";

        /// <summary>
        /// Tác giả
        /// </summary>
        public string SeoAuthor { get; set; } = "DemoCorp";

        /// <summary>
        /// Từ khóa trong site
        /// </summary>
        public string SeoKeywords { get; set; } = "Portal, Master Web, Cổng thông tin";

        /// <summary>
        /// Mã xác nhận google
        /// </summary>
        public string GoogleSiteVerification { get; set; } = "";

        /// <summary>
        /// Đoạn tag Google Tagmanager
        /// </summary>
        public string GoogleTag { get; set; } = "";

        /// <summary>
        /// Đoạn code tag Matomo (Piwik)
        /// </summary>
        public string Matomo { get; set; } = "";

        /// <summary>
        /// Id ứng dụng facebook
        /// </summary>
        public string FbAppId { get; set; } = "";

        /// <summary>
        /// Id trang Facebook
        /// </summary>
        public string FbPageId { get; set; } = "";

        /// <summary>
        /// Đường dẫn trang Facebook
        /// </summary>
        public string FbLink { get; set; } = "";

        /// <summary>
        /// Địa chỉ rss của website
        /// </summary>
        public string RssUrl { get; set; } = "";

        /// <summary>
        /// Format string <see href="https://learn.microsoft.com/en-us/globalization/locale/other-resources#locale-names-languages-and-region-codes">Language Types</see>
        /// </summary>
        public string Language { get; set; } = "vi-VN";

        /// <summary>
        /// Địa chỉ AMP cho các trang web được khai báo
        /// </summary>
        public string AmpUrl { get; set; } = "";

        /// <summary>
        /// MetaRobot của website noindex, nofollow, noarchive
        /// </summary>
        public string MetaRobot { get; set; } = "";

        /// <summary>
        /// Cấu hình Google Analytic
        /// </summary>
        public string GaConfiguration { get; set; } = "";

        /// <summary>
        /// Cấu hình mail thiết lập cho hệ thống
        /// </summary>
        public string EmailSetting { get; set; } = "";

        /// <inheritdoc cref="IImgProxyPortalSetting.ImgProxyEnable" />
        public bool ImgProxyEnable { get; set; } = true;

        /// <inheritdoc cref="IImgProxyPortalSetting.ImgProxyHost" />
        public string ImgProxyHost { get; set; } = "https://imageproxy.portal.example/";

        /// <inheritdoc cref="IImgProxyPortalSetting.ImgProxyKey" />
        public string ImgProxyKey { get; set; } = "<IMGPROXY_KEY_HEX>";

        /// <inheritdoc cref="IImgProxyPortalSetting.ImgProxySalt" />
        public string ImgProxySalt { get; set; } = "<IMGPROXY_SALT_HEX>";
    }

    /// <summary>
    /// Plain holder for the image-proxy subset, with no defaults: strings start as null and
    /// ImgProxyEnable starts false, unlike PortalSetting.
    /// </summary>
    public class ImgProxyPortalSetting : IImgProxyPortalSetting
    {
        /// <summary>
        /// Kept false by default here, while PortalSetting defaults it to true.
        /// </summary>
        public bool ImgProxyEnable { get; set; }
        /// <summary>
        /// Expected to include the scheme, as the interface comment says.
        /// </summary>
        public string ImgProxyHost { get; set; }
        /// <summary>
        /// Hex string, as the interface comment says; null unless set.
        /// </summary>
        public string ImgProxyKey { get; set; }
        /// <summary>
        /// Hex string, as the interface comment says; null unless set.
        /// </summary>
        public string ImgProxySalt { get; set; }
    }

    /// <summary>
    /// Image-proxy fields shared by PortalSetting and ImgProxyPortalSetting, so code that needs
    /// only these can accept either.
    /// </summary>
    public interface IImgProxyPortalSetting
    {
        /// <summary>
        /// Dùng hay không dùng imageproxy, cho tiện test
        /// </summary>
        bool ImgProxyEnable { get; set; }

        /// <summary>
        /// Domain bao gồm schema (http, https)
        /// </summary>
        string ImgProxyHost { get; set; }

        /// <summary>
        /// Key dạng hex string
        /// </summary>
        string ImgProxyKey { get; set; }

        /// <summary>
        /// Salt dạng hex string
        /// </summary>
        string ImgProxySalt { get; set; }
    }
}
