/*
 * Builds the relative URI path for a category from its SEO URI, or else from its code or title,
 * then makes sure it starts with a slash and ends with the configured extension. The rules match
 * the article version except for the code fallback.
 */
using Microsoft.Extensions.Configuration;
using GALREVAN.Framework.Common;
using GALREVAN.Framework.Entities.Interfaces;
using GALREVAN.NewsMng.Business.Helpers;
using GALREVAN.NewsMng.Business.Models;
using GALREVAN.UrlMng.Business;
using GALREVAN.UrlMng.Entities;


namespace GALREVAN.PortalMng.Business
{
    public class CategoryUrlGenerator : UrlGenerator<CategoryBaseModel>, ICategoryUrlGenerator
    {
        private readonly IConfiguration _configuration;
        public CategoryUrlGenerator(IUrlMngService urlMngService, IConfiguration configuration)
        : base(urlMngService, configuration)
        {
            _configuration = configuration;
        }
        public override string GenerateUri(string objectType, CategoryBaseModel baseObject)
        {
            string uri = string.Empty;

            if (!string.IsNullOrEmpty(baseObject.SeoUri))
            {
                uri = baseObject.SeoUri.ToLower();
            }
            else
            {
                // Title and code are checked in turn, so when both are present the code result
                // assigned afterwards replaces the title one.
                if (baseObject is ITitleEntity && !string.IsNullOrEmpty(baseObject.Title))
                {
                    uri = Utils.ConvertToUrl(NewsHelper.StripHtml(baseObject.Title)).ToLower();
                }
                if (baseObject is ICodeEntity && !string.IsNullOrEmpty(baseObject.Code))
                {
                    uri = Utils.ConvertToUrl(NewsHelper.StripHtml(baseObject.Code)).ToLower();
                }
            }

            if (!uri.StartsWith("/"))
            {
                uri = "/" + uri;
            }

            // A missing or empty UriExtension setting falls back to "html".
            var extension = _configuration["ApplicationIntegrationSettings:DefaultSetting:ApplicationSettings:UriExtension"];
            if (string.IsNullOrEmpty(extension))
            {
                extension = "html";
            }

            // The extension is added only when absent, so an SeoUri such as "/sport.html" is kept
            // as is; with no SeoUri, title or code the result is "/.html".
            if (!uri.EndsWith("." + extension))
            {
                uri = uri + "." + extension;
            }

            return uri;
        }
    }
}
