/*
 * Connects saved categories to URL management. CategoryUrlGenerator only passes the URL service to
 * its generic base. CategoryUrlInterceptor runs after a category is saved, takes a generator for
 * categories plus the service, and names its object type "Category".
 */
using GALREVAN.NewsMng.Business;
using GALREVAN.Framework.Business.Interceptors;
using GALREVAN.NewsMng.Business.Models;
using GALREVAN.UrlMng.Business;

namespace GALREVAN.PortalMng.Business.NewsInterceptors
{
    public class CategoryUrlGenerator : UrlGenerator<CategoryResponseModel>, IUrlGenerator<CategoryResponseModel>
    {
        public CategoryUrlGenerator(IUrlMngService urlMngService) : base(urlMngService)
        {

        }
    }

    public class CategoryUrlInterceptor : BaseUrlInterceptor<CategoryResponseModel>, ICategoryAfterSavedInterceptor
    {
        /// <summary>
        /// Hides the inherited Order with its own property, which starts at 9.
        /// </summary>
        public new int Order { get; set; } = 9;

        public CategoryUrlInterceptor(IUrlGenerator<CategoryResponseModel> urlGenerator, 
                                      IUrlMngService urlMngService)
                                     : base(urlGenerator, urlMngService)
        {
            // This is assigned after the base constructor has run.
            ObjectType = "Category";
        }

    }
}
