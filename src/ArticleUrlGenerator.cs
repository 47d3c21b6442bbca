/*
 * Builds the relative URI path for an article from its SEO URI or, failing that, its title, then
 * makes sure it starts with a slash and ends with the configured file extension. The configuration
 * handed to the base class is also kept here so the extension setting can be read.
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
    public class ArticleUrlGenerator : UrlGenerator<ArticleBaseModel>, IArticleUrlGenerator
    {
        private readonly IConfiguration _configuration;
        public ArticleUrlGenerator(IUrlMngService urlMngService, IConfiguration configuration)
        : base(urlMngService, configuration)
        {
            _configuration = configuration;
        }
        public override string GenerateUri(string objectType, ArticleBaseModel baseObject)
        {

            string uri = string.Empty;

            // A non-empty SeoUri wins over the title and is only lowercased, with no HTML
            // stripping or URL conversion.
            if (!string.IsNullOrEmpty(baseObject.SeoUri))
            {
                uri = baseObject.SeoUri.ToLower();

            }
            else
            if (baseObject is ITitleEntity && !string.IsNullOrEmpty(baseObject.Title))
            {
                // HTML is stripped from the title before it is converted to URL form.
                uri = Utils.ConvertToUrl(NewsHelper.StripHtml(baseObject.Title)).ToLower();
            }

            // With no SeoUri and no title, uri is empty, so the result is just "/" plus the
            // extension, e.g. "/.html".
            if (!uri.StartsWith("/"))
            {
                uri = "/" + uri;
            }

            var extension = _configuration["ApplicationIntegrationSettings:DefaultSetting:ApplicationSettings:UriExtension"];
            if (string.IsNullOrEmpty(extension))
            {
                extension = "html";
            }

            // The extension is added only when missing, so an SeoUri like "/news.html" stays as it
            // is rather than becoming "/news.html.html".
            if (!uri.EndsWith("." + extension))
            {
                uri = uri + "." + extension;
            }

            return uri;
        }
    }
}
