/*
 * Declares the article reads the portal uses within one application: single-article lookups by id,
 * and counts and lists of published articles, optionally narrowed to one or more category ids.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GALREVAN.Framework.Common;
using GALREVAN.NewsMng.Business.Models;

namespace GALREVAN.PortalMng.Business;

public interface IPortalArticleService
{
    /// <summary>
    /// Every member takes the application id first, and the implementation passes it through to
    /// each lookup.
    /// </summary>
    Task<ArticleResponseModel> FindArticleAsync(Guid applicationId, Guid articleId, bool purgeCache);
    /// <summary>
    /// In PortalArticleService this variant also fills ModulesInfo from module markers found in the
    /// article content.
    /// </summary>
    Task<ArticleResponseModel> FindPortalArticleAsync(Guid applicationId, Guid articleId, bool purgeCache);
    Task<int> CountArticlesAsync(Guid applicationId, PublishedArticleQueryModel queryModel);
    Task<int> CountArticlesByCategoryAsync(Guid applicationId, Guid categoryId, PublishedArticleQueryModel queryModel);
    Task<int> CountArticlesByCategoriesAsync(Guid applicationId, IEnumerable<Guid> categoryIds, PublishedArticleQueryModel queryModel);
    Task<IEnumerable<ArticleResponseModel>> GetArticlesAsync(Guid applicationId, PublishedArticleQueryModel queryModel);
    /// <summary>
    /// Unlike GetArticlesAsync, returns the whole Pagination wrapper so callers keep the paging
    /// data.
    /// </summary>
    Task<Pagination<ArticleResponseModel>> GetArticlesPaginationAsync(Guid applicationId, PublishedArticleQueryModel queryModel);
    Task<IEnumerable<ArticleResponseModel>> GetArticlesByCategoryAsync(Guid applicationId, Guid categoryId, PublishedArticleQueryModel queryModel);
    Task<IEnumerable<ArticleResponseModel>> GetArticlesByCategoriesAsync(Guid applicationId, IEnumerable<Guid> categoryIds, PublishedArticleQueryModel queryModel);
}
