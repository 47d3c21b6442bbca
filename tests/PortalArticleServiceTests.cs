/*
 * Checks PortalArticleService over in-memory article, relation and widget stores. It covers how an
 * article's ModulesInfo is filled from the module placeholders in its content, and how category
 * lists, counts and pages skip drafts and count an article in two categories once.
 */
using GALREVAN.Framework.Common;
using GALREVAN.NewsMng.Business;
using GALREVAN.NewsMng.Business.Models;
using GALREVAN.WidgetMng.Business;
using GALREVAN.WidgetMng.Entities;

namespace GALREVAN.PortalMng.Business.Tests;

public class PortalArticleServiceTests
{
    private static readonly Guid App = Guid.NewGuid();
    private static readonly Guid CurrentAffairs = Guid.NewGuid();
    private static readonly Guid Sport = Guid.NewGuid();
    private readonly ArticleService _articles = new();
    private readonly ArticleCategoryRelationRepository _relations = new();
    private readonly ModuleContentService _moduleContents = new();
    private readonly ModuleDefinitionService _moduleDefinitions = new();

    /// <summary>
    /// Each call builds a new service over the same stores. Passing a relation repository swaps
    /// only that one, as the null case below does.
    /// </summary>
    private PortalArticleService Service(IArticleCategoryRelationRepository relations = null)
    {
        return new PortalArticleService(relations ?? _relations, _articles, _moduleContents, _moduleDefinitions);
    }

    /// <summary>
    /// Adds the article and one relation per category id. Each relation is published exactly when
    /// the article is, so a draft stays out both ways.
    /// </summary>
    private ArticleResponseModel Seed(string title, bool isPublish, params Guid[] categoryIds)
    {
        var article = new ArticleResponseModel { Id = Guid.NewGuid(), Title = title, IsPublish = isPublish, ArticleContent = "<p>" + title + "</p>" };
        _articles.Add(App, article);
        foreach (var categoryId in categoryIds)
        {
            _relations.Add(App, new ArticleObjectRelationModel { ArticleId = article.Id, ObjectId = categoryId, IsPublish = isPublish });
        }
        return article;
    }

    [Fact]
    public async Task PortalArticleHasTheModulesOfItsPlaceholders()
    {
        var poll = new ModuleContentEntity { Id = Guid.NewGuid(), ModuleCode = "poll" };
        var orphan = new ModuleContentEntity { Id = Guid.NewGuid(), ModuleCode = "gone" };
        var definition = new ModuleDefinitionEntity { Id = Guid.NewGuid(), Code = "poll", ComponentPath = "/modules/poll" };
        _moduleContents.Add(App, poll);
        _moduleContents.Add(App, orphan);
        _moduleDefinitions.Add(App, definition);
        var article = Seed("Bình chọn", true);
        // Two placeholders: the first names the poll instance, the second an instance whose code
        // "gone" has no definition.
        article.ArticleContent = $"<module-id hidden=\"\" data-moduleid=\"{poll.Id}\"></module-id><p>x</p><module-id hidden=\"\" data-moduleid=\"{orphan.Id}\"></module-id>";
        var plain = Seed("Không module", true);

        var found = await Service().FindPortalArticleAsync(App, article.Id, false);

        // Only the poll comes back, joined with its definition's id and ComponentPath. The
        // instance with no definition is dropped without an error.
        var module = Assert.Single(found.ModulesInfo);
        Assert.Equal((poll.Id, definition.Id, "poll", "/modules/poll"), (module.Id, module.ModuleId, module.ModuleCode, module.ComponentPath));
        // Content with no placeholders gives an empty list, not null.
        Assert.Empty((await Service().FindPortalArticleAsync(App, plain.Id, false)).ModulesInfo);
    }

    [Fact]
    public async Task ListsAndCountsHoldEachPublishedArticleOnce()
    {
        Seed("Một", true, CurrentAffairs);
        Seed("Chung", true, CurrentAffairs, Sport);
        Seed("Hai", true, Sport);
        Seed("Nháp", false, CurrentAffairs);
        var query = new PublishedArticleQueryModel();
        var both = new[] { CurrentAffairs, Sport };

        // Of four articles, one is a draft. "Chung" sits in both categories yet counts once,
        // giving 3.
        Assert.Equal(3, await Service().CountArticlesByCategoriesAsync(App, both, query));
        Assert.Equal(new[] { "Một", "Chung", "Hai" }, (await Service().GetArticlesByCategoriesAsync(App, both, query)).Select(x => x.Title));
        // For CurrentAffairs alone, "Một" and "Chung" count and "Nháp" is a draft, so 2.
        Assert.Equal(2, await Service().CountArticlesByCategoryAsync(App, CurrentAffairs, query));
        Assert.Equal(new[] { "Một", "Chung" }, (await Service().GetArticlesByCategoryAsync(App, CurrentAffairs, query)).Select(x => x.Title));
        // The plain lists hold what the counts count.
        Assert.Equal(3, await Service().CountArticlesAsync(App, query));
        Assert.Equal(new[] { "Một", "Chung", "Hai" }, (await Service().GetArticlesAsync(App, query)).Select(x => x.Title));
        // Page 2 of size 2 over the 3 published articles skips "Một" and "Chung" and holds only
        // "Hai". TotalRecords still counts all 3.
        var page = await Service().GetArticlesPaginationAsync(App, new PublishedArticleQueryModel { CurrentPage = 2, PageSize = 2 });
        Assert.Equal(3, page.TotalRecords);
        Assert.Equal("Hai", Assert.Single(page.Content).Title);
    }

    [Fact]
    public async Task CategoriesWithNoRelationsGiveNothing()
    {
        Seed("Một", true, CurrentAffairs);
        var query = new PublishedArticleQueryModel();

        // Sport has no relations in this test's fresh stores, so the count is 0 and the list is
        // empty, not null.
        Assert.Equal(0, await Service().CountArticlesByCategoryAsync(App, Sport, query));
        Assert.Empty(await Service().GetArticlesByCategoryAsync(App, Sport, query));
        // A relation lookup that returns null gives 0 and null.
        Assert.Equal(0, await Service(new NullRelations()).CountArticlesByCategoryAsync(App, CurrentAffairs, query));
        Assert.Null(await Service(new NullRelations()).GetArticlesByCategoryAsync(App, CurrentAffairs, query));
    }

    /// <summary>
    /// A relation repository whose lookups both give a null page, to show how the service treats no
    /// result at all.
    /// </summary>
    private class NullRelations : IArticleCategoryRelationRepository
    {
        public Task<Pagination<ArticleObjectRelationModel>> GetArticlesByObjectIdsAsync(Guid applicationId, IEnumerable<Guid> objectIds, ArticleObjectRelationQueryModel queryModel)
        {
            return Task.FromResult<Pagination<ArticleObjectRelationModel>>(null);
        }

        public Task<Pagination<ArticleObjectRelationModel>> GetObjectsByArticleIdAsync(Guid applicationId, Guid articleId, ArticleObjectRelationQueryModel queryModel)
        {
            return Task.FromResult<Pagination<ArticleObjectRelationModel>>(null);
        }
    }
}
