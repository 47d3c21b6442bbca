using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GALREVAN.Framework.Common;
using GALREVAN.NewsMng.Business;
using GALREVAN.NewsMng.Business.Models;

namespace GALREVAN.PortalMng.Business;

/// <summary>
/// Portal-facing category lookups over the news module's categories and the article-category
/// relations. Lists hold published categories only.
/// </summary>
public class PortalCategoryService : IPortalCategoryService
{
    private readonly IArticleCategoryRelationRepository _articleCategoryRelationRepository;
    private readonly ICategoryService _categoryService;

    public PortalCategoryService(IArticleCategoryRelationRepository articleCategoryRelationRepository, ICategoryService categoryService)
    {
        _articleCategoryRelationRepository = articleCategoryRelationRepository;
        _categoryService = categoryService;
    }

    /// <summary>
    /// Finds a category by its id.
    /// </summary>
    /// <param name="applicationId">The application id.</param>
    /// <param name="categoryId">The category id.</param>
    /// <returns>The category, or null when there is none.</returns>
    public virtual async Task<CategoryResponseModel> FindCategoryAsync(Guid applicationId, Guid categoryId)
    {
        return await _categoryService.FindAsync(applicationId, categoryId);
    }

    /// <summary>
    /// Gets the published categories, paged as the query says.
    /// </summary>
    /// <param name="applicationId">The application id.</param>
    /// <param name="queryModel">The query model; its publish flag is forced to true.</param>
    /// <returns></returns>
    public virtual async Task<Pagination<CategoryResponseModel>> GetPublishedCategoriesAsync(Guid applicationId, CategoryQueryModel queryModel)
    {
        var categoryQueryModel = queryModel.AutoMap<CategoryQueryModel, CategoryQueryModel>();
        categoryQueryModel.IsPublish = true;
        return await _categoryService.GetAllAsync(applicationId, categoryQueryModel);
    }

    /// <summary>
    /// Gets the published children of a category.
    /// </summary>
    /// <param name="applicationId">The application id.</param>
    /// <param name="categoryId">The parent category id.</param>
    /// <returns></returns>
    public virtual async Task<IEnumerable<CategoryResponseModel>> GetSubCategoryAsync(Guid applicationId, Guid categoryId)
    {
        var pagination = await _categoryService.GetAllAsync(applicationId, new CategoryQueryModel { IsPublish = true, ParentId = categoryId });
        return pagination?.Content;
    }

    /// <summary>
    /// Gets the categories that an article is published in.
    /// </summary>
    /// <param name="applicationId">The application id.</param>
    /// <param name="articleId">The article id.</param>
    /// <param name="queryModel">The relation query model; its publish flag is forced to true.</param>
    /// <returns></returns>
    public virtual async Task<IEnumerable<CategoryResponseModel>> GetCategoriesByArticleAsync(Guid applicationId, Guid articleId, ArticleObjectRelationQueryModel queryModel)
    {
        var relationQueryModel = queryModel.AutoMap<ArticleObjectRelationQueryModel, ArticleObjectRelationQueryModel>();
        relationQueryModel.IsPublish = true;

        var articleRelations = await _articleCategoryRelationRepository.GetObjectsByArticleIdAsync(applicationId, articleId, relationQueryModel);
        var categoryIds = articleRelations.Content.Select(x => x.ObjectId).Distinct();
        return await _categoryService.GetCategoriesByIds(applicationId, categoryIds);
    }
}
