// Stand-in for the maker's GALREVAN.NewsMng module (Business, Business.Models, Business.Helpers),
// which can't be had. It holds only the types and members that this library calls, written from
// those callers; its services keep their data in memory and filter it as their query models say.
using System.Text.RegularExpressions;
using GALREVAN.Framework.Business.Interceptors;
using GALREVAN.Framework.Common;
using GALREVAN.Framework.Entities.Interfaces;
using GALREVAN.NewsMng.Business.Models;
using GALREVAN.UrlMng.Business;
using GALREVAN.WidgetMng.Entities;

namespace GALREVAN.NewsMng.Business.Helpers
{
    /// <summary>
    /// Text helpers of the news module.
    /// </summary>
    public static class NewsHelper
    {
        /// <summary>The text with its HTML tags removed.</summary>
        public static string StripHtml(string html)
        {
            return Regex.Replace(html, "<[^>]*>", string.Empty);
        }
    }
}

namespace GALREVAN.NewsMng.Business.Models
{
    /// <summary>An article as the save hooks see it.</summary>
    public class ArticleBaseModel : IIdEntity, ITitleEntity, ISeoEntity
    {
        /// <summary>The article's id.</summary>
        public Guid Id { get; set; }

        /// <summary>The title, which may hold HTML.</summary>
        public string Title { get; set; }

        /// <summary>The public address, when set.</summary>
        public string SeoUri { get; set; }
    }

    /// <summary>An article as the news module returns it.</summary>
    public class ArticleResponseModel : ArticleBaseModel
    {
        /// <summary>The body, which may hold module placeholders.</summary>
        public string ArticleContent { get; set; }

        /// <summary>The widget modules placed in the body.</summary>
        public List<PageModuleInfo> ModulesInfo { get; set; }

        /// <summary>Whether the article is published.</summary>
        public bool IsPublish { get; set; }

        /// <summary>The codes of the article's categories.</summary>
        public List<string> CategoryCodes { get; set; }

        /// <summary>The article's labels.</summary>
        public List<string> Labels { get; set; }

        /// <summary>When the article is published.</summary>
        public DateTime? PublishDate { get; set; }

        /// <summary>The kind of article.</summary>
        public int? Type { get; set; }
    }

    /// <summary>A category as the save hooks see it.</summary>
    public class CategoryBaseModel : IIdEntity, ITitleEntity, ICodeEntity, ISeoEntity
    {
        /// <summary>The category's id.</summary>
        public Guid Id { get; set; }

        /// <summary>The title, which may hold HTML.</summary>
        public string Title { get; set; }

        /// <summary>The category's code.</summary>
        public string Code { get; set; }

        /// <summary>The public address, when set.</summary>
        public string SeoUri { get; set; }
    }

    /// <summary>A category as the news module returns it.</summary>
    public class CategoryResponseModel : CategoryBaseModel
    {
        /// <summary>The parent category's id, if any.</summary>
        public Guid? ParentId { get; set; }

        /// <summary>Whether the category is published.</summary>
        public bool IsPublish { get; set; }
    }

    /// <summary>Builds an article's public address (in this namespace, which every file that uses it imports).</summary>
    public interface IArticleUrlGenerator : IUrlGenerator<ArticleBaseModel>
    {
    }

    /// <summary>Builds a category's public address.</summary>
    public interface ICategoryUrlGenerator : IUrlGenerator<CategoryBaseModel>
    {
    }

    /// <summary>The portal's filters for published articles.</summary>
    public class PublishedArticleQueryModel
    {
        /// <summary>The page, from 1.</summary>
        public int? CurrentPage { get; set; }

        /// <summary>The page size; null for all.</summary>
        public int? PageSize { get; set; }

        /// <summary>Articles in any of these categories.</summary>
        public IEnumerable<string> CategoryCodes { get; set; }

        /// <summary>Text that the title holds.</summary>
        public string FullTextSearch { get; set; }

        /// <summary>Articles with any of these labels.</summary>
        public IEnumerable<string> Labels { get; set; }

        /// <summary>Published on or after.</summary>
        public DateTime? PublishDateFrom { get; set; }

        /// <summary>Published on or before.</summary>
        public DateTime? PublishDateTo { get; set; }

        /// <summary>The kind of article.</summary>
        public int? Type { get; set; }

        /// <summary>Any of these kinds of article.</summary>
        public IEnumerable<int> Types { get; set; }
    }

    /// <summary>The news module's article filters.</summary>
    public class ArticleQueryModel : PublishedArticleQueryModel
    {
        /// <summary>Published or not; null for any.</summary>
        public bool? IsPublish { get; set; }

        /// <summary>Only these articles.</summary>
        public IEnumerable<Guid> ListId { get; set; }
    }

    /// <summary>The news module's category filters.</summary>
    public class CategoryQueryModel
    {
        /// <summary>The page, from 1.</summary>
        public int? CurrentPage { get; set; }

        /// <summary>The page size; null for all.</summary>
        public int? PageSize { get; set; }

        /// <summary>Published or not; null for any.</summary>
        public bool? IsPublish { get; set; }

        /// <summary>Only the children of this category.</summary>
        public Guid? ParentId { get; set; }
    }

    /// <summary>A link between an article and an object such as a category.</summary>
    public class ArticleObjectRelationModel
    {
        /// <summary>The article's id.</summary>
        public Guid ArticleId { get; set; }

        /// <summary>The linked object's id.</summary>
        public Guid ObjectId { get; set; }

        /// <summary>Whether the link is published.</summary>
        public bool IsPublish { get; set; }
    }

    /// <summary>Filters for article links.</summary>
    public class ArticleObjectRelationQueryModel
    {
        /// <summary>The page, from 1.</summary>
        public int? CurrentPage { get; set; }

        /// <summary>The page size; null for all.</summary>
        public int? PageSize { get; set; }

        /// <summary>Published or not; null for any.</summary>
        public bool? IsPublish { get; set; }
    }
}

namespace GALREVAN.NewsMng.Business
{
    /// <summary>A hook run before an article is saved.</summary>
    public interface IArticleBeforeSavedInterceptor : IInterceptor
    {
    }

    /// <summary>A hook run after an article is saved.</summary>
    public interface IArticleAfterSavedInterceptor : IInterceptor
    {
    }

    /// <summary>A hook run before a category is saved.</summary>
    public interface ICategoryBeforeSavedInterceptor : IInterceptor
    {
    }

    /// <summary>A hook run after a category is saved.</summary>
    public interface ICategoryAfterSavedInterceptor : IInterceptor
    {
    }

    /// <summary>The news module's articles.</summary>
    public interface IArticleService
    {
        /// <summary>The article, or null.</summary>
        Task<ArticleResponseModel> FindAsync(Guid applicationId, Guid id);

        /// <summary>How many articles match the filters; paging is not applied.</summary>
        Task<int> GetCountAsync(Guid applicationId, ArticleQueryModel queryModel);

        /// <summary>The page of the articles that match the filters.</summary>
        Task<Pagination<ArticleResponseModel>> GetAllAsync(Guid applicationId, ArticleQueryModel queryModel);

        /// <summary>The articles with these ids.</summary>
        Task<IEnumerable<ArticleResponseModel>> GetArticlesByIds(Guid applicationId, IEnumerable<Guid> ids);
    }

    /// <summary><see cref="IArticleService"/> over articles kept in memory.</summary>
    public class ArticleService : InMemoryStore<ArticleResponseModel>, IArticleService
    {
        /// <inheritdoc />
        public Task<ArticleResponseModel> FindAsync(Guid applicationId, Guid id)
        {
            return Task.FromResult(ItemsOf(applicationId).FirstOrDefault(x => x.Id == id));
        }

        /// <inheritdoc />
        public Task<int> GetCountAsync(Guid applicationId, ArticleQueryModel queryModel)
        {
            return Task.FromResult(Filter(applicationId, queryModel).Count());
        }

        /// <inheritdoc />
        public Task<Pagination<ArticleResponseModel>> GetAllAsync(Guid applicationId, ArticleQueryModel queryModel)
        {
            return Task.FromResult(Page(Filter(applicationId, queryModel), queryModel.CurrentPage, queryModel.PageSize));
        }

        /// <inheritdoc />
        public Task<IEnumerable<ArticleResponseModel>> GetArticlesByIds(Guid applicationId, IEnumerable<Guid> ids)
        {
            return Task.FromResult<IEnumerable<ArticleResponseModel>>(ItemsOf(applicationId).Where(x => ids.Contains(x.Id)).ToList());
        }

        private IEnumerable<ArticleResponseModel> Filter(Guid applicationId, ArticleQueryModel query)
        {
            return ItemsOf(applicationId).Where(x =>
                (query.IsPublish == null || x.IsPublish == query.IsPublish)
                && (query.ListId == null || query.ListId.Contains(x.Id))
                && AnyOf(query.CategoryCodes, x.CategoryCodes)
                && (string.IsNullOrEmpty(query.FullTextSearch) || (x.Title ?? string.Empty).Contains(query.FullTextSearch, StringComparison.OrdinalIgnoreCase))
                && AnyOf(query.Labels, x.Labels)
                && (query.PublishDateFrom == null || x.PublishDate >= query.PublishDateFrom)
                && (query.PublishDateTo == null || x.PublishDate <= query.PublishDateTo)
                && (query.Type == null || x.Type == query.Type)
                && AnyOf(query.Types, x.Type is int type ? new[] { type } : null));
        }

        // An empty or missing filter lets every article through; else one of its values must match.
        private static bool AnyOf<TValue>(IEnumerable<TValue> wanted, IEnumerable<TValue> values)
        {
            return wanted == null || !wanted.Any() || (values ?? Enumerable.Empty<TValue>()).Intersect(wanted).Any();
        }
    }

    /// <summary>The news module's categories.</summary>
    public interface ICategoryService
    {
        /// <summary>The category, or null.</summary>
        Task<CategoryResponseModel> FindAsync(Guid applicationId, Guid id);

        /// <summary>The page of the categories that match the filters.</summary>
        Task<Pagination<CategoryResponseModel>> GetAllAsync(Guid applicationId, CategoryQueryModel queryModel);

        /// <summary>The categories with these ids.</summary>
        Task<IEnumerable<CategoryResponseModel>> GetCategoriesByIds(Guid applicationId, IEnumerable<Guid> ids);
    }

    /// <summary><see cref="ICategoryService"/> over categories kept in memory.</summary>
    public class CategoryService : InMemoryStore<CategoryResponseModel>, ICategoryService
    {
        /// <inheritdoc />
        public Task<CategoryResponseModel> FindAsync(Guid applicationId, Guid id)
        {
            return Task.FromResult(ItemsOf(applicationId).FirstOrDefault(x => x.Id == id));
        }

        /// <inheritdoc />
        public Task<Pagination<CategoryResponseModel>> GetAllAsync(Guid applicationId, CategoryQueryModel queryModel)
        {
            var matches = ItemsOf(applicationId).Where(x =>
                (queryModel.IsPublish == null || x.IsPublish == queryModel.IsPublish)
                && (queryModel.ParentId == null || x.ParentId == queryModel.ParentId));
            return Task.FromResult(Page(matches, queryModel.CurrentPage, queryModel.PageSize));
        }

        /// <inheritdoc />
        public Task<IEnumerable<CategoryResponseModel>> GetCategoriesByIds(Guid applicationId, IEnumerable<Guid> ids)
        {
            return Task.FromResult<IEnumerable<CategoryResponseModel>>(ItemsOf(applicationId).Where(x => ids.Contains(x.Id)).ToList());
        }
    }

    /// <summary>The links between articles and categories.</summary>
    public interface IArticleCategoryRelationRepository
    {
        /// <summary>The page of the links to any of these categories that match the filters.</summary>
        Task<Pagination<ArticleObjectRelationModel>> GetArticlesByObjectIdsAsync(Guid applicationId, IEnumerable<Guid> objectIds, ArticleObjectRelationQueryModel queryModel);

        /// <summary>The page of the article's links that match the filters.</summary>
        Task<Pagination<ArticleObjectRelationModel>> GetObjectsByArticleIdAsync(Guid applicationId, Guid articleId, ArticleObjectRelationQueryModel queryModel);
    }

    /// <summary><see cref="IArticleCategoryRelationRepository"/> over links kept in memory.</summary>
    public class ArticleCategoryRelationRepository : InMemoryStore<ArticleObjectRelationModel>, IArticleCategoryRelationRepository
    {
        /// <inheritdoc />
        public Task<Pagination<ArticleObjectRelationModel>> GetArticlesByObjectIdsAsync(Guid applicationId, IEnumerable<Guid> objectIds, ArticleObjectRelationQueryModel queryModel)
        {
            return Task.FromResult(Find(applicationId, x => objectIds.Contains(x.ObjectId), queryModel));
        }

        /// <inheritdoc />
        public Task<Pagination<ArticleObjectRelationModel>> GetObjectsByArticleIdAsync(Guid applicationId, Guid articleId, ArticleObjectRelationQueryModel queryModel)
        {
            return Task.FromResult(Find(applicationId, x => x.ArticleId == articleId, queryModel));
        }

        private Pagination<ArticleObjectRelationModel> Find(Guid applicationId, Func<ArticleObjectRelationModel, bool> linked, ArticleObjectRelationQueryModel queryModel)
        {
            var matches = ItemsOf(applicationId).Where(x => linked(x) && (queryModel.IsPublish == null || x.IsPublish == queryModel.IsPublish));
            return Page(matches, queryModel.CurrentPage, queryModel.PageSize);
        }
    }
}
