/*
 * Serves published articles to the portal by turning PublishedArticleQueryModel requests into
 * calls on the news article service and the article–category relation repository. Category-scoped
 * reads run in two steps: the relation repository resolves category ids to relations, then the
 * distinct article ids from those relations are counted or fetched through the article service.
 * The single-category methods delegate to their multi-category counterparts with a one-element
 * array. FindPortalArticleAsync also scans the article HTML for module markers and attaches the
 * matching module definitions and instance content.
 */
#region using

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using GALREVAN.Framework.Common;
using GALREVAN.NewsMng.Business;
using GALREVAN.NewsMng.Business.Models;
using GALREVAN.WidgetMng.Business;
using GALREVAN.WidgetMng.Entities;
using GALREVAN.WidgetMng.Models;

#endregion

namespace GALREVAN.PortalMng.Business;

public class PortalArticleService : IPortalArticleService
{
    /// <summary>
    /// Used only by the two category-scoped methods, to turn category ids into article ids.
    /// </summary>
    private readonly IArticleCategoryRelationRepository _articleCategoryRelationRepository;
    private readonly IArticleService _articleService;
    /// <summary>
    /// Loads module content instances by the ids found in article HTML; each carries a ModuleCode
    /// and its own metadata.
    /// </summary>
    private readonly IModuleContentService _moduleContentService;
    private readonly IModuleDefinitionService _moduleDefinitionService;

    public PortalArticleService(IArticleCategoryRelationRepository articleCategoryRelationRepository, IArticleService articleService, IModuleContentService moduleContentService, IModuleDefinitionService moduleDefinitionService)
    {
        _articleCategoryRelationRepository = articleCategoryRelationRepository;
        _articleService = articleService;
        _moduleContentService = moduleContentService;
        _moduleDefinitionService = moduleDefinitionService;

    }

    /// <summary>
    /// Gets the article async.
    /// </summary>
    /// <param name="applicationId">The application id.</param>
    /// <param name="articleId">The article id.</param>
    /// <param name="purgeCache">if set to <c>true</c> [purge cache].</param>
    /// <returns></returns>
    public virtual async Task<ArticleResponseModel> FindPortalArticleAsync(Guid applicationId, Guid articleId, bool purgeCache)
    {
        #region Find from Database
        var res = await _articleService.FindAsync(applicationId, articleId);

        // Load all modules
        res.ModulesInfo = new List<PageModuleInfo>();
        // Matches only this exact marker form, attribute order and quoting included; group 1
        // captures the run of hex digits and dashes inside data-moduleid.
        var pattern = @"<module-id hidden="""" data-moduleid=""([0-9a-fA-F-]+)""></module-id>";
        var matches = Regex.Matches(res.ArticleContent, pattern);
        var moduleIds = new List<Guid>();

        if (matches.Count > 0)
        {
            foreach (Match match in matches)
            {
                string moduleId = match.Groups[1].Value;
                // new Guid throws FormatException if the captured run is not a valid Guid layout;
                // this sits outside the try block, so it reaches the caller. Duplicate markers add
                // the same id twice.
                moduleIds.Add(new Guid(moduleId));
            }
        }

        // With no markers, no module lookups run and ModulesInfo stays an empty list rather than
        // null.
        if (moduleIds.Any())
        {
            var contentModules = await _moduleContentService.ListByIdsAsync(applicationId, moduleIds);
            // Reuses the result when it is already an array, otherwise materialises it once so Any
            // and the loop do not enumerate the source twice.
            var moduleContents = contentModules as ModuleContentEntity[] ?? contentModules.ToArray();
            if (moduleContents.Any())
            {
                // ModulesInfo follows the order ListByIdsAsync returns, not the order of markers
                // in the HTML.
                foreach (var moduleContent in moduleContents)
                {
                    // A failure for one module is written to the console and that module is left
                    // out, so the remaining modules are still attached.
                    try
                    {
                        var module = await _moduleDefinitionService.FindByCodeAsync(applicationId, moduleContent.ModuleCode);
                        if (module != null)
                        {
                            // Id and MetadataContentObj come from the content instance, the rest
                            // from the shared definition, so two instances of one module share
                            // ModuleId but differ in Id.
                            var result = new PageModuleInfo
                            {
                                ModuleId = module.Id,
                                ModuleCode = module.Code,
                                Content = module.Content,
                                Type = module.Type,
                                LastModifiedOnDate = module.LastModifiedOnDate,
                                ComponentPath = module.ComponentPath,
                                Id = moduleContent.Id,
                                MetadataContentObj = moduleContent.MetadataContentObj
                            };
                            res.ModulesInfo.Add(result);
                        }
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e);
                    }
                }
            }
        }
        #endregion

        return res;
    }



    /// <summary>
    /// Same lookup as FindPortalArticleAsync without the module scan; ModulesInfo is not populated
    /// here.
    /// </summary>
    public virtual async Task<ArticleResponseModel> FindArticleAsync(Guid applicationId, Guid articleId, bool purgeCache)
    {
        #region Find from Database
        var res = await _articleService.FindAsync(applicationId, articleId);

        #endregion

        return res;
    }
    /// <summary>
    /// Articles the count.
    /// </summary>
    /// <param name="applicationId">The application id.</param>
    /// <param name="queryModel">The query model.</param>
    /// <returns></returns>
    public virtual async Task<int> CountArticlesAsync(Guid applicationId, PublishedArticleQueryModel queryModel)
    {
        // Only IsPublish, paging and CategoryCodes are set; the text, label, date and type filters
        // that GetArticlesAsync forwards are not part of this count.
        var articleQueryModel = new ArticleQueryModel
        {
            IsPublish = true,
            PageSize = queryModel.PageSize,
            CurrentPage = queryModel.CurrentPage,
            CategoryCodes = queryModel.CategoryCodes,
        };
        return await _articleService.GetCountAsync(applicationId, articleQueryModel);
    }
    /// <summary>
    /// Articles the count by category.
    /// </summary>
    /// <param name="applicationId">The application id.</param>
    /// <param name="categoryId">The category id.</param>
    /// <param name="queryModel">The query model.</param>
    /// <returns></returns>
    public virtual async Task<int> CountArticlesByCategoryAsync(Guid applicationId, Guid categoryId, PublishedArticleQueryModel queryModel)
    {
        // Wraps the single id in a one-element array so both entry points share one code path.
        return await CountArticlesByCategoriesAsync(applicationId, new[] { categoryId }, queryModel);
    }
    /// <summary>
    /// Articles the count by categories.
    /// </summary>
    /// <param name="applicationId">The application id.</param>
    /// <param name="categoryIds">The category ids.</param>
    /// <param name="queryModel">The query model.</param>
    /// <returns></returns>
    public virtual async Task<int> CountArticlesByCategoriesAsync(Guid applicationId, IEnumerable<Guid> categoryIds, PublishedArticleQueryModel queryModel)
    {
        // IsPublish is assigned after AutoMap, so it ends up true whatever the mapping produced.
        var relationQueryModel = queryModel.AutoMap<PublishedArticleQueryModel, ArticleObjectRelationQueryModel>();
        relationQueryModel.IsPublish = true;

        var categoryRelations = await _articleCategoryRelationRepository.GetArticlesByObjectIdsAsync(applicationId, categoryIds, relationQueryModel);

        // A null repository result counts as no matches.
        if (categoryRelations == null) return 0;

        if (categoryRelations.TotalRecords > 0)
        {
            // Distinct makes an article linked to several requested categories count once, e.g.
            // article A in categories X and Y yields one id.
            var articleIds = categoryRelations.Content.Select(x => x.ArticleId).Distinct();

            // ListId is combined with IsPublish, paging and category codes, so the result counts
            // articles that are both linked and match those filters.
            var articleQueryModel = new ArticleQueryModel
            {
                IsPublish = true,
                PageSize = queryModel.PageSize,
                CurrentPage = queryModel.CurrentPage,
                CategoryCodes = queryModel.CategoryCodes,
                ListId = articleIds
            };
            return await _articleService.GetCountAsync(applicationId, articleQueryModel);
        }
        return 0;
    }


    /// <summary>
    /// Gets the articles async.
    /// </summary>
    /// <param name="applicationId">The application id.</param>
    /// <param name="queryModel">The query model.</param>
    /// <returns></returns>
    public virtual async Task<IEnumerable<ArticleResponseModel>> GetArticlesAsync(Guid applicationId, PublishedArticleQueryModel queryModel)
    {
        // As in the count methods, only published articles are listed.
        var articleQueryModel = new ArticleQueryModel
        {
            IsPublish = true,
            PageSize = queryModel.PageSize,
            CurrentPage = queryModel.CurrentPage,
            CategoryCodes = queryModel.CategoryCodes,
            FullTextSearch = queryModel.FullTextSearch,
            Labels = queryModel.Labels,
            PublishDateFrom = queryModel.PublishDateFrom,
            PublishDateTo = queryModel.PublishDateTo,
            Type = queryModel.Type,
            Types = queryModel.Types,
        };
        // Returns only the page content, or null when the service returns no pagination; callers
        // needing totals use GetArticlesPaginationAsync.
        var pagination = await _articleService.GetAllAsync(applicationId, articleQueryModel);
        return pagination?.Content;
    }

    /// <summary>
    /// Gets the articles async.
    /// </summary>
    /// <param name="applicationId">The application id.</param>
    /// <param name="queryModel">The query model.</param>
    /// <returns></returns>
    public virtual async Task<Pagination<ArticleResponseModel>> GetArticlesPaginationAsync(Guid applicationId, PublishedArticleQueryModel queryModel)
    {
        // Same mapping as GetArticlesAsync, but the Pagination wrapper is returned unchanged.
        var articleQueryModel = new ArticleQueryModel
        {
            IsPublish = true,
            PageSize = queryModel.PageSize,
            CurrentPage = queryModel.CurrentPage,
            CategoryCodes = queryModel.CategoryCodes,
            FullTextSearch = queryModel.FullTextSearch,
            Labels = queryModel.Labels,
            PublishDateFrom = queryModel.PublishDateFrom,
            PublishDateTo = queryModel.PublishDateTo,
            Type = queryModel.Type,
            Types = queryModel.Types,
        };
        return await _articleService.GetAllAsync(applicationId, articleQueryModel);
    }
    /// <summary>
    /// Gets the articles by category async.
    /// </summary>
    /// <param name="applicationId">The application id.</param>
    /// <param name="categoryId">The category id.</param>
    /// <param name="queryModel">The query model.</param>
    /// <returns></returns>
    public virtual async Task<IEnumerable<ArticleResponseModel>> GetArticlesByCategoryAsync(Guid applicationId, Guid categoryId, PublishedArticleQueryModel queryModel)
    {
        return await GetArticlesByCategoriesAsync(applicationId, new[] { categoryId }, queryModel);
    }
    /// <summary>
    /// Gets the articles by categories async.
    /// </summary>
    /// <param name="applicationId">The application id.</param>
    /// <param name="categoryIds">The category ids.</param>
    /// <param name="queryModel">The query model.</param>
    /// <returns></returns>
    public virtual async Task<IEnumerable<ArticleResponseModel>> GetArticlesByCategoriesAsync(Guid applicationId, IEnumerable<Guid> categoryIds, PublishedArticleQueryModel queryModel)
    {
        // Builds the relation query the same way CountArticlesByCategoriesAsync does, so a count
        // and a list for the same input select the same relations.
        var relationQueryModel = queryModel.AutoMap<PublishedArticleQueryModel, ArticleObjectRelationQueryModel>();
        relationQueryModel.IsPublish = true;

        var categoryRelations = await _articleCategoryRelationRepository.GetArticlesByObjectIdsAsync(applicationId, categoryIds, relationQueryModel);

        // A null repository result yields null here, while zero relations yield an empty array;
        // callers must handle both.
        if (categoryRelations == null) return null;

        if (categoryRelations.TotalRecords > 0)
        {
            var articleIds = categoryRelations.Content.Select(x => x.ArticleId).Distinct();
            // Articles are fetched by id alone: paging, category codes and the other queryModel
            // filters are not passed to this second step, so only what AutoMap carried into the
            // relation query limits the result.
            return await _articleService.GetArticlesByIds(applicationId, articleIds);
        }

        return Array.Empty<ArticleResponseModel>();
    }
}
