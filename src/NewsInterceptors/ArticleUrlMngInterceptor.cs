/*
 * Connects saved articles to URL management. ArticleUrlGenerator only passes the URL service to
 * its generic base. ArticleUrlInterceptor runs after an article is saved, takes a generator for
 * articles plus the service, and names its object type "Article".
 */
using GALREVAN.NewsMng.Business;
using GALREVAN.Framework.Business.Interceptors;
using GALREVAN.NewsMng.Business.Models;
using GALREVAN.UrlMng.Business;

namespace GALREVAN.PortalMng.Business.NewsInterceptors
{
    public class ArticleUrlGenerator : UrlGenerator<ArticleResponseModel>, IUrlGenerator<ArticleResponseModel>
    {
        public ArticleUrlGenerator(IUrlMngService urlMngService) : base(urlMngService)
        {

        }        
    }

    public class ArticleUrlInterceptor : BaseUrlInterceptor<ArticleResponseModel>, IArticleAfterSavedInterceptor
    {
        /// <summary>
        /// Hides the inherited Order with its own property, which starts at 9.
        /// </summary>
        public new int Order { get; set; } = 9;
        public ArticleUrlInterceptor(IUrlGenerator<ArticleResponseModel> urlGenerator, 
                                     IUrlMngService urlMngService)
                                    : base(urlGenerator, urlMngService)
        {
            // This is assigned after the base constructor has run.
            ObjectType = "Article";
        }

    }
}
