/*
 * Declares category reads scoped to one application: one category by id, a paged list driven by a
 * CategoryQueryModel, the categories under a category id, and the categories related to an
 * article.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GALREVAN.Framework.Common;
using GALREVAN.NewsMng.Business.Models;

namespace GALREVAN.PortalMng.Business
{
    public interface IPortalCategoryService
    {
        Task<CategoryResponseModel> FindCategoryAsync(Guid applicationId, Guid categoryId);
        Task<Pagination<CategoryResponseModel>> GetPublishedCategoriesAsync(Guid applicationId, CategoryQueryModel queryModel);
        Task<IEnumerable<CategoryResponseModel>> GetSubCategoryAsync(Guid applicationId, Guid categoryId);
        Task<IEnumerable<CategoryResponseModel>> GetCategoriesByArticleAsync(Guid applicationId, Guid articleId, ArticleObjectRelationQueryModel queryModel);
    }
}
