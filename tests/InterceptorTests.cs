/*
 * Drives the news hooks through Fixtures.SaveAsync and checks which address each save leaves in an
 * in-memory UrlMngService, and under which object kind and id. Lookups are made by application id
 * and address.
 */
using GALREVAN.NewsMng.Business;
using GALREVAN.NewsMng.Business.Models;
using GALREVAN.UrlMng.Business;
using Older = GALREVAN.PortalMng.Business.NewsInterceptors;

namespace GALREVAN.PortalMng.Business.Tests;

public class InterceptorTests
{
    private static readonly Guid App = Guid.NewGuid();
    /// <summary>
    /// xUnit builds a new instance for each test, so each test starts with an empty URL store even
    /// though App is shared.
    /// </summary>
    private readonly UrlMngService _urls = new();

    [Fact]
    public async Task ArticleTakenThroughTheHooksIsFoundByItsAddress()
    {
        var generator = new ArticleUrlGenerator(_urls, Fixtures.Configuration());
        IArticleAfterSavedInterceptor after = new ArticleUrlInterceptor(generator, _urls);
        IArticleBeforeSavedInterceptor before = new ArticleGenerateSeoBeforeSavedInterceptor(generator);
        var article = new ArticleBaseModel { Id = Guid.NewGuid(), Title = "Bão số 3" };
        var handMade = new ArticleBaseModel { Id = Guid.NewGuid(), Title = "Bão", SeoUri = "/Tin-Rieng" };

        // SaveAsync sorts the hooks by Order, so passing the after hook first does not decide
        // which hook runs first.
        await Fixtures.SaveAsync(App, article, after, before);
        await Fixtures.SaveAsync(App, handMade, after, before);

        // The title "Bão số 3" is expected as "/bao-so-3.html": lower case, accents dropped,
        // spaces made dashes, and ".html" added though the configuration gives no extension.
        Assert.Equal("/bao-so-3.html", article.SeoUri);
        var recorded = await _urls.FindByUriAsync(App, "/bao-so-3.html");
        Assert.Equal(("news-article", article.Id.ToString()), (recorded.RelatedObj.ObjectType, recorded.RelatedObj.ObjectId));
        // A SeoUri set by hand is kept, and recorded lowercased.
        Assert.Equal("/Tin-Rieng", handMade.SeoUri);
        Assert.Equal(handMade.Id.ToString(), (await _urls.FindByUriAsync(App, "/tin-rieng.html")).RelatedObj.ObjectId);
        // Entries are kept per application id, so the same address under a new id finds nothing.
        Assert.Null(await _urls.FindByUriAsync(Guid.NewGuid(), "/bao-so-3.html"));
    }

    [Fact]
    public async Task CategoryTakenThroughAllTheHooksIsRecordedByItsOwnOnly()
    {
        var articleGenerator = new ArticleUrlGenerator(_urls, Fixtures.Configuration());
        var categoryGenerator = new CategoryUrlGenerator(_urls, Fixtures.Configuration());
        var category = new CategoryBaseModel { Id = Guid.NewGuid(), Title = "Thời tiết", Code = "thoi-tiet-bien" };

        // All four hooks see the category. The expected address comes from Code, not Title, and
        // the kind is "news-category", so the article hooks are expected to leave it alone.
        await Fixtures.SaveAsync(App, category,
            new ArticleGenerateSeoBeforeSavedInterceptor(articleGenerator), new ArticleUrlInterceptor(articleGenerator, _urls),
            new CategoryGenerateGenerateSeoBeforeSavedInterceptor(categoryGenerator), new CategoryUrlInterceptor(categoryGenerator, _urls));

        Assert.Equal("/thoi-tiet-bien.html", category.SeoUri);
        var recorded = await _urls.FindByUriAsync(App, "/thoi-tiet-bien.html");
        Assert.Equal(("news-category", category.Id.ToString()), (recorded.RelatedObj.ObjectType, recorded.RelatedObj.ObjectId));
    }

    [Fact]
    public async Task OlderHooksRecordTheBaseAddressUnderTheirLabels()
    {
        var article = new ArticleResponseModel { Id = Guid.NewGuid(), Title = "Bài cũ" };
        var category = new CategoryResponseModel { Id = Guid.NewGuid(), Title = "Chủ đề cũ" };
        var plainArticle = new ArticleBaseModel { Id = Guid.NewGuid(), Title = "Bài mới" };
        var hooks = new GALREVAN.Framework.Business.Interceptors.IInterceptor[]
        {
            new Older.ArticleUrlInterceptor(new Older.ArticleUrlGenerator(_urls), _urls),
            new Older.CategoryUrlInterceptor(new Older.CategoryUrlGenerator(_urls), _urls)
        };

        foreach (var item in new object[] { article, category, plainArticle })
        {
            await Fixtures.SaveAsync(App, item, hooks);
        }

        // The expected address follows the plain rule "/" + kind + "/" + id in lower case. The
        // label "Article" gives "/article/{id}", while ObjectType keeps its capital.
        Assert.Equal("Article", (await _urls.FindByUriAsync(App, $"/article/{article.Id}")).RelatedObj.ObjectType);
        Assert.Equal("Category", (await _urls.FindByUriAsync(App, $"/category/{category.Id}")).RelatedObj.ObjectType);
        // The older hooks act on response models only.
        Assert.Null(await _urls.FindByUriAsync(App, $"/article/{plainArticle.Id}"));
    }
}
