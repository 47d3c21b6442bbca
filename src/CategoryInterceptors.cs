/*
 * Mirrors the article hooks for categories: a before-saved SEO interceptor fed by the category URL
 * generator and an after-saved URL interceptor using the URL management service, both keyed
 * "news-category".
 */
using GALREVAN.UrlMng.Business;
using GALREVAN.NewsMng.Business.Models;
using GALREVAN.NewsMng.Business;

namespace GALREVAN.PortalMng.Business
{
    public class CategoryGenerateGenerateSeoBeforeSavedInterceptor : GenerateSeoEntityBeforeSavedInterceptor<CategoryBaseModel>, ICategoryBeforeSavedInterceptor
    {
        public int Order { get; set; } = 9;

        /// <summary>
        /// Must equal the value CategoryUrlInterceptor assigns.
        /// </summary>
        public override string ObjectType { get; set; } = "news-category";

        public CategoryGenerateGenerateSeoBeforeSavedInterceptor(ICategoryUrlGenerator urlGenerator) : base(urlGenerator)
        {
        }
    }


    public class CategoryUrlInterceptor : BaseUrlInterceptor<CategoryBaseModel>, ICategoryAfterSavedInterceptor
    {
        /// <summary>
        /// Same ordering values as the article pair: 29 here, 9 before saving.
        /// </summary>
        public int Order { get; set; } = 29;

        public CategoryUrlInterceptor(IUrlGenerator<CategoryBaseModel> urlGenerator, IUrlMngService urlMngService) : base(urlGenerator, urlMngService)
        {
            ObjectType = "news-category";
        }
    }
}
