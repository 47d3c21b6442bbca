/*
 * Adds two article save hooks: a before-saved SEO interceptor fed by the article URL generator,
 * and an after-saved URL interceptor given a generator plus the URL management service, both using
 * object type "news-article".
 */
using GALREVAN.Framework.Business.Interceptors;
using GALREVAN.Framework.Entities;
using GALREVAN.NewsMng.Business;
using GALREVAN.NewsMng.Business.Models;
using GALREVAN.UrlMng.Business;
using GALREVAN.UrlMng.Entities;
using Microsoft.Extensions.Options;

namespace GALREVAN.PortalMng.Business
{
    public class ArticleUrlInterceptor : BaseUrlInterceptor<ArticleBaseModel>, IArticleAfterSavedInterceptor
    {
        public int Order { get; set; } = 29;

        public ArticleUrlInterceptor(IUrlGenerator<ArticleBaseModel> urlGenerator, IUrlMngService urlMngService) : base(urlGenerator, urlMngService)
        {
            // Assigned in the body, so after the base constructor runs; keep it equal to the SEO
            // interceptor's value.
            ObjectType = "news-article";

        }
    }

    public class ArticleGenerateSeoBeforeSavedInterceptor : GenerateSeoEntityBeforeSavedInterceptor<ArticleBaseModel>, IArticleBeforeSavedInterceptor
    {
        public int Order { get; set; } = 9;

        /// <summary>
        /// Must match the string ArticleUrlInterceptor sets in its constructor.
        /// </summary>
        public override string ObjectType { get; set; } = "news-article";

        public ArticleGenerateSeoBeforeSavedInterceptor(IArticleUrlGenerator urlGenerator) : base(urlGenerator)
        {
        }
    }
}
