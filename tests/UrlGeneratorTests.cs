/*
 * Checks that the article and category URL generators, each built from a UrlMngService and a
 * fixture configuration, turn a model into a lowercased address with a leading slash that ends in
 * the configured extension. The assertions fix which field is used first: SeoUri, then the
 * category Code, then the Title slug.
 */
using GALREVAN.NewsMng.Business.Models;
using GALREVAN.UrlMng.Business;

namespace GALREVAN.PortalMng.Business.Tests;

public class UrlGeneratorTests
{
    [Fact]
    public void ArticleAddressIsTheTitleSlugElseTheSeoUriWithTheExtension()
    {
        var generator = new ArticleUrlGenerator(new UrlMngService(), Fixtures.Configuration());

        // The markup tags are dropped, Vietnamese diacritics (including Đ) become plain letters,
        // spaces become hyphens and ".html" is appended.
        Assert.Equal("/tin-tuc-da-nang-hom-nay.html", generator.GenerateUri("news-article", new ArticleBaseModel { Title = "<b>Tin tức Đà Nẵng</b> hôm nay" }));
        // A set SeoUri wins and is only lowercased; an extension it has is not added twice.
        Assert.Equal("/tin-nhanh.html", generator.GenerateUri("news-article", new ArticleBaseModel { Title = "Khác", SeoUri = "/Tin-Nhanh.html" }));
        // A bare SeoUri gains both the slash and the extension, and its underscore is kept.
        Assert.Equal("/tin_nhanh.html", generator.GenerateUri("news-article", new ArticleBaseModel { SeoUri = "Tin_Nhanh" }));
        // The configuration argument sets the extension, so "htm" replaces the default "html".
        var htmGenerator = new ArticleUrlGenerator(new UrlMngService(), Fixtures.Configuration("htm"));
        Assert.Equal("/tin-nhanh.htm", htmGenerator.GenerateUri("news-article", new ArticleBaseModel { Title = "Tin nhanh" }));
    }

    [Fact]
    public void CategoryAddressTakesTheCodeOverTheTitleAndTheSeoUriOverBoth()
    {
        var generator = new CategoryUrlGenerator(new UrlMngService(), Fixtures.Configuration());

        // The Code is used instead of the Title and is only lowercased.
        Assert.Equal("/thoi-su-trong-nuoc.html", generator.GenerateUri("news-category", new CategoryBaseModel { Title = "Thời sự", Code = "Thoi-Su-Trong-Nuoc" }));
        Assert.Equal("/thoi-su.html", generator.GenerateUri("news-category", new CategoryBaseModel { Title = "Thời sự" }));
        Assert.Equal("/chu-de.html", generator.GenerateUri("news-category", new CategoryBaseModel { Title = "Thời sự", Code = "thoi-su", SeoUri = "/Chu-De" }));
    }
}
