/*
 * Checks PortalCategoryService over in-memory category and relation stores: categories by article,
 * sub-categories by parent, a page of published categories, and lookup by id. Each leaves out what
 * is not published.
 */
using GALREVAN.NewsMng.Business;
using GALREVAN.NewsMng.Business.Models;

namespace GALREVAN.PortalMng.Business.Tests;

public class PortalCategoryServiceTests
{
    private static readonly Guid App = Guid.NewGuid();

    [Fact]
    public async Task CategoriesComeByArticleAndByParentPublishedOnly()
    {
        var categories = new CategoryService();
        var relations = new ArticleCategoryRelationRepository();
        var news = new CategoryResponseModel { Id = Guid.NewGuid(), Title = "Tin tức", IsPublish = true };
        var currentAffairs = new CategoryResponseModel { Id = Guid.NewGuid(), Title = "Thời sự", IsPublish = true, ParentId = news.Id };
        // IsPublish is left false, so this child is a draft.
        var draft = new CategoryResponseModel { Id = Guid.NewGuid(), Title = "Nháp", ParentId = news.Id };
        var sport = new CategoryResponseModel { Id = Guid.NewGuid(), Title = "Thể thao", IsPublish = true };
        foreach (var category in new[] { news, currentAffairs, draft, sport })
        {
            categories.Add(App, category);
        }
        var articleId = Guid.NewGuid();
        relations.Add(App, new ArticleObjectRelationModel { ArticleId = articleId, ObjectId = currentAffairs.Id, IsPublish = true });
        relations.Add(App, new ArticleObjectRelationModel { ArticleId = articleId, ObjectId = sport.Id, IsPublish = true });
        // This relation is not published, so "Tin tức" is left out of the article's categories.
        relations.Add(App, new ArticleObjectRelationModel { ArticleId = articleId, ObjectId = news.Id });
        var service = new PortalCategoryService(relations, categories);

        // The query asks for IsPublish false, yet only the two published relations come back, so
        // the published-only rule holds whatever the query says.
        Assert.Equal(new[] { "Thời sự", "Thể thao" }, (await service.GetCategoriesByArticleAsync(App, articleId, new ArticleObjectRelationQueryModel { IsPublish = false })).Select(x => x.Title));
        Assert.Equal(new[] { "Thời sự" }, (await service.GetSubCategoryAsync(App, news.Id)).Select(x => x.Title));
        // Three categories are published. Page 1 of size 2 holds the first two in the order they
        // were added.
        var published = await service.GetPublishedCategoriesAsync(App, new CategoryQueryModel { IsPublish = false, CurrentPage = 1, PageSize = 2 });
        Assert.Equal(3, published.TotalRecords);
        Assert.Equal(new[] { "Tin tức", "Thời sự" }, published.Content.Select(x => x.Title));
        Assert.Equal("Thể thao", (await service.FindCategoryAsync(App, sport.Id)).Title);
        Assert.Null(await service.FindCategoryAsync(App, Guid.NewGuid()));
    }
}
