/*
 * Checks that WebPortalSetting and PortalSetting find the page ids of the default article and
 * category pages. Each looks its address up in an in-memory URL store and reads the entry's
 * ObjectId as a Guid.
 */
using GALREVAN.PortalMng.Business.Extensions;
using GALREVAN.PortalMng.Business.Models;
using GALREVAN.UrlMng.Business;
using GALREVAN.UrlMng.Entities;

namespace GALREVAN.PortalMng.Business.Tests;

public class PortalSettingExtensionsTests
{
    private static readonly Guid App = Guid.NewGuid();
    private readonly UrlMngService _urls = new();

    /// <summary>
    /// Records the address as a page entry and returns the Guid put in its ObjectId. When objectId
    /// is given, the returned Guid matches nothing.
    /// </summary>
    private Guid RecordPage(string uri, string objectId = null)
    {
        var pageId = Guid.NewGuid();
        _urls.Add(App, new UrlEntity { Uri = uri, RelatedObj = new UrlRelatedObject { ObjectType = "page", ObjectId = objectId ?? pageId.ToString() } });
        return pageId;
    }

    [Fact]
    public async Task WebPortalSettingFindsEachDefaultPage()
    {
        var article = RecordPage("/default_article");
        var ownArticle = RecordPage("/trang-rieng");
        var category = RecordPage("/default_category");
        var level2 = RecordPage("/default_category_level2");
        var setting = new WebPortalSetting();

        Assert.Equal(article, await setting.GetDefaultArticlePageId(App, _urls));
        // A given address replaces the default one, and an empty one falls back to
        // "/default_article".
        Assert.Equal(ownArticle, await setting.GetDefaultArticlePageId(App, _urls, "/trang-rieng"));
        Assert.Equal(article, await setting.GetDefaultArticlePageId(App, _urls, ""));
        Assert.Equal(category, await setting.GetDefaultCategoryPageId(App, _urls));
        Assert.Equal(level2, await setting.GetDefaultCategoryLevel2PageId(App, _urls));
        // Null for an unknown address, and for an ObjectId that is no Guid.
        Assert.Null(await setting.GetDefaultArticlePageId(Guid.NewGuid(), _urls));
        // ObjectId "news-article-7" does not parse as a Guid, so the lookup gives null without an
        // error.
        RecordPage("/not-a-page", "news-article-7");
        Assert.Null(await setting.GetDefaultArticlePageId(App, _urls, "/not-a-page"));
    }

    [Fact]
    public async Task OlderPortalSettingFindsEachDefaultPage()
    {
        var article = RecordPage("/default_article");
        var category = RecordPage("/default_category");
        var level2 = RecordPage("/default_category_level2");
        var setting = new PortalSetting();

        Assert.Equal(article, await setting.GetDefaultArticlePageId(App, _urls));
        Assert.Equal(category, await setting.GetDefaultCategoryPageId(App, _urls));
        Assert.Equal(level2, await setting.GetDefaultCategoryLevel2PageId(App, _urls));
    }
}
