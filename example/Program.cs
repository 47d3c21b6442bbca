// Plays the library's caller, the portal's web front end: it creates the services over the
// stand-ins of the maker's modules (stubs/) and prints what each job returns. Where the save hooks
// need it, it also plays the news module's save pipeline.
using GALREVAN.Framework.Business.Interceptors;
using GALREVAN.NewsMng.Business;
using GALREVAN.NewsMng.Business.Models;
using GALREVAN.PortalMng.Business;
using GALREVAN.PortalMng.Business.Extensions;
using GALREVAN.PortalMng.Business.Models;
using GALREVAN.PortalMng.Business.Portal;
using GALREVAN.UrlMng.Business;
using GALREVAN.UrlMng.Entities;
using GALREVAN.WidgetMng.Business;
using GALREVAN.WidgetMng.Entities;
using Microsoft.Extensions.Configuration;
using Older = GALREVAN.PortalMng.Business.NewsInterceptors;

// Colon-separated path that Microsoft.Extensions.Configuration reads as nested sections. Only the
// second configuration below sets it, to "htm", so the two article generators differ in this one
// value.
const string ExtensionKey = "ApplicationIntegrationSettings:DefaultSetting:ApplicationSettings:UriExtension";
// An empty in-memory source, so generators built on it find no extension setting.
var configuration = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>()).Build();
var htmConfiguration = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?> { [ExtensionKey] = "htm" }).Build();
// One UrlMngService goes to every generator and hook, and PrintRecordedAsync and the page settings
// query it too. An address written by one part is therefore the record another part reads.
var urlMngService = new UrlMngService();
var articleUrlGenerator = new ArticleUrlGenerator(urlMngService, configuration);
var categoryUrlGenerator = new CategoryUrlGenerator(urlMngService, configuration);
// A new application id each run. The in-memory stores keep items per application and ItemsOf
// filters on it, so everything seeded here is seen only under app.
var app = Guid.NewGuid();

// Article and category addresses.
Console.WriteLine("article title:   " + articleUrlGenerator.GenerateUri("news-article", new ArticleBaseModel { Title = "<b>Tin tức Đà Nẵng</b> hôm nay" }));
Console.WriteLine("article SeoUri:  " + articleUrlGenerator.GenerateUri("news-article", new ArticleBaseModel { Title = "Tin nhanh", SeoUri = "/Tin-Nhanh.html" }));
// A separate generator is built because the configuration is fixed when a generator is
// constructed.
Console.WriteLine("article htm:     " + new ArticleUrlGenerator(urlMngService, htmConfiguration).GenerateUri("news-article", new ArticleBaseModel { Title = "Tin tức Đà Nẵng" }));
Console.WriteLine("category code:   " + categoryUrlGenerator.GenerateUri("news-category", new CategoryBaseModel { Title = "Thời sự", Code = "Thoi-Su-Trong-Nuoc" }));

// The news module saves an article and a category through the current hooks.
IInterceptor[] beforeSaved = { new ArticleGenerateSeoBeforeSavedInterceptor(articleUrlGenerator), new CategoryGenerateGenerateSeoBeforeSavedInterceptor(categoryUrlGenerator) };
IInterceptor[] afterSaved = { new ArticleUrlInterceptor(articleUrlGenerator, urlMngService), new CategoryUrlInterceptor(categoryUrlGenerator, urlMngService) };
// SeoUri is left unset here. The prints after the loop read it back from these same objects, so
// they depend on a hook having set it during the save.
var article = new ArticleBaseModel { Id = Guid.NewGuid(), Title = "Bão số 3 đổ bộ" };
var category = new CategoryBaseModel { Id = Guid.NewGuid(), Title = "Thời tiết" };
foreach (var saved in new object[] { article, category })
{
    await SaveAsync(app, saved, beforeSaved, afterSaved);
}
await PrintRecordedAsync("saved article:   ", article.SeoUri);
await PrintRecordedAsync("saved category:  ", category.SeoUri);

// The older after-saved hooks, with the base generator's rule.
var olderArticleUrlGenerator = new Older.ArticleUrlGenerator(urlMngService);
var olderCategoryUrlGenerator = new Older.CategoryUrlGenerator(urlMngService);
IInterceptor[] olderAfterSaved = { new Older.ArticleUrlInterceptor(olderArticleUrlGenerator, urlMngService), new Older.CategoryUrlInterceptor(olderCategoryUrlGenerator, urlMngService) };
var olderArticle = new ArticleResponseModel { Id = Guid.NewGuid(), Title = "Bài cũ" };
var olderCategory = new CategoryResponseModel { Id = Guid.NewGuid(), Title = "Chủ đề cũ" };
await SaveAsync(app, olderArticle, Array.Empty<IInterceptor>(), olderAfterSaved);
await SaveAsync(app, olderCategory, Array.Empty<IInterceptor>(), olderAfterSaved);
// The address is built again from the same generator and model. The lookup finds the hook's record
// only if GenerateUri yields the same address for the same input.
await PrintRecordedAsync("older article:   ", olderArticleUrlGenerator.GenerateUri("Article", olderArticle));
await PrintRecordedAsync("older category:  ", olderCategoryUrlGenerator.GenerateUri("Category", olderCategory));

// Default pages, recorded the way the URL hook records an article.
await RecordPageAsync("/default_article");
await RecordPageAsync("/trang-bai-viet-rieng");
await RecordPageAsync("/default_category");
await RecordPageAsync("/default_category_level2");
var webPortalSetting = new WebPortalSetting();
var portalSetting = new GALREVAN.PortalMng.Business.PortalSetting();
Console.WriteLine($"web setting:     article {await webPortalSetting.GetDefaultArticlePageId(app, urlMngService)}, own article {await webPortalSetting.GetDefaultArticlePageId(app, urlMngService, "/trang-bai-viet-rieng")}");
Console.WriteLine($"                 category {await webPortalSetting.GetDefaultCategoryPageId(app, urlMngService)}, level 2 {await webPortalSetting.GetDefaultCategoryLevel2PageId(app, urlMngService)}");
Console.WriteLine($"older setting:   article {await portalSetting.GetDefaultArticlePageId(app, urlMngService)}, category {await portalSetting.GetDefaultCategoryPageId(app, urlMngService)}, level 2 {await portalSetting.GetDefaultCategoryLevel2PageId(app, urlMngService)}");
// No page was recorded under a brand-new application id. The ?. and ?? print the text "null" where
// interpolation would print nothing.
Console.WriteLine($"no pages:        {(await webPortalSetting.GetDefaultArticlePageId(Guid.NewGuid(), urlMngService))?.ToString() ?? "null"}");

// Published articles in two categories, one of them in both.
var articleService = new ArticleService();
var relations = new ArticleCategoryRelationRepository();
var moduleContents = new ModuleContentService();
var moduleDefinitions = new ModuleDefinitionService();
var categoryService = new CategoryService();
// draftCategory leaves IsPublish false, so published-only lookups drop it. The children of
// newsCategory come back as just "Thời sự", and the published list as the other three in the order
// added.
var newsCategory = new CategoryResponseModel { Id = Guid.NewGuid(), Title = "Tin tức", Code = "tin-tuc", IsPublish = true };
var currentAffairs = new CategoryResponseModel { Id = Guid.NewGuid(), Title = "Thời sự", Code = "thoi-su", IsPublish = true, ParentId = newsCategory.Id };
var sport = new CategoryResponseModel { Id = Guid.NewGuid(), Title = "Thể thao", Code = "the-thao", IsPublish = true };
var draftCategory = new CategoryResponseModel { Id = Guid.NewGuid(), Title = "Bản nháp", Code = "ban-nhap", ParentId = newsCategory.Id };
foreach (var seeded in new[] { newsCategory, currentAffairs, sport, draftCategory })
{
    categoryService.Add(app, seeded);
}
// The content's ModuleCode "poll" matches the definition's Code. Its Id goes into the article body
// below as data-moduleid.
var moduleContent = new ModuleContentEntity { Id = Guid.NewGuid(), ModuleCode = "poll", MetadataContentObj = "{\"question\":\"?\"}" };
moduleContents.Add(app, moduleContent);
moduleDefinitions.Add(app, new ModuleDefinitionEntity { Id = Guid.NewGuid(), Code = "poll", Type = "widget", ComponentPath = "/modules/poll" });
var first = SeedArticle("Bài một", true, currentAffairs);
var shared = SeedArticle("Bài chung", true, currentAffairs, sport);
var withModule = SeedArticle("Bài có module", true, sport);
// This replaces the body SeedArticle wrote. The store holds this same object, so later reads see
// the new body.
withModule.ArticleContent = $"<p>Mời bạn bình chọn</p><module-id hidden=\"\" data-moduleid=\"{moduleContent.Id}\"></module-id>";
SeedArticle("Bài chưa đăng", false, currentAffairs);
var portalArticleService = new PortalArticleService(relations, articleService, moduleContents, moduleDefinitions);
var portalArticle = await portalArticleService.FindPortalArticleAsync(app, withModule.Id, false);
Console.WriteLine("modules:         " + string.Join(", ", portalArticle.ModulesInfo.Select(x => $"{x.ModuleCode} {x.Id}")));
Console.WriteLine("article:         " + (await portalArticleService.FindArticleAsync(app, first.Id, false)).Title);
// Every filter and the paging are null. In the article store a null filter passes each article and
// a null page size returns all matches.
var query = new PublishedArticleQueryModel();
var bothCategories = new[] { currentAffairs.Id, sport.Id };
Console.WriteLine($"counts:          all {await portalArticleService.CountArticlesAsync(app, query)}, {currentAffairs.Title} {await portalArticleService.CountArticlesByCategoryAsync(app, currentAffairs.Id, query)}, both {await portalArticleService.CountArticlesByCategoriesAsync(app, bothCategories, query)}");
Console.WriteLine("list:            " + string.Join(", ", (await portalArticleService.GetArticlesAsync(app, query)).Select(x => x.Title)));
// In the store's Page, CurrentPage 1 and PageSize 2 skip (1 − 1) × 2 = 0 items and keep 2.
// TotalRecords still counts every match before paging.
Console.WriteLine("first page:      total " + (await portalArticleService.GetArticlesPaginationAsync(app, new PublishedArticleQueryModel { CurrentPage = 1, PageSize = 2 })).TotalRecords);
Console.WriteLine("in both:         " + string.Join(", ", (await portalArticleService.GetArticlesByCategoriesAsync(app, bothCategories, query)).Select(x => x.Title)));

// Navigation menus, from both copies of the service.
var navigationService = new NavigationService();
// Published main, main with a 2019 window, unpublished main, and published footer; only "main" is
// asked for below.
navigationService.Add(app, new NavigationEntity { Name = "Trang chủ", Type = "main", IsPublish = true });
navigationService.Add(app, new NavigationEntity { Name = "Bầu cử 2019", Type = "main", IsPublish = true, PublishStartDate = new DateTime(2019, 1, 1), PublishEndDate = new DateTime(2019, 12, 31) });
navigationService.Add(app, new NavigationEntity { Name = "Nháp", Type = "main" });
navigationService.Add(app, new NavigationEntity { Name = "Liên hệ", Type = "footer", IsPublish = true });
// Two classes of the same name from different namespaces, held through the shared interface so one
// loop runs both. GetType().FullName tells their lines apart.
IPortalNavigationService[] navigations = { new GALREVAN.PortalMng.Business.PortalNavigationService(navigationService), new GALREVAN.PortalMng.Business.Portal.PortalNavigationService(navigationService) };
foreach (var navigation in navigations)
{
    Console.WriteLine($"{navigation.GetType().FullName} main: " + string.Join(", ", (await navigation.GetNavigationsAsync(app, "main")).Select(x => x.Name)));
}
var pastDay = new DateTime(2019, 6, 1);
Console.WriteLine("on 2019-06-01 main: " + string.Join(", ", (await navigations[0].GetNavigationsAsync(app, "main", pastDay, pastDay)).Select(x => x.Name)));

// Category lookups.
var portalCategoryService = new PortalCategoryService(relations, categoryService);
Console.WriteLine("category:        " + (await portalCategoryService.FindCategoryAsync(app, sport.Id)).Title);
// AutoMap copies the query before IsPublish is forced, so this query object is left unchanged.
Console.WriteLine("published:       " + string.Join(", ", (await portalCategoryService.GetPublishedCategoriesAsync(app, new CategoryQueryModel { CurrentPage = 1, PageSize = 10 })).Content.Select(x => x.Title)));
Console.WriteLine("children:        " + string.Join(", ", (await portalCategoryService.GetSubCategoryAsync(app, newsCategory.Id)).Select(x => x.Title)));
// For shared, the published links point to currentAffairs and sport. Distinct drops repeated ids,
// and GetCategoriesByIds returns them in store order: "Thời sự, Thể thao".
Console.WriteLine("by article:      " + string.Join(", ", (await portalCategoryService.GetCategoriesByArticleAsync(app, shared.Id, new ArticleObjectRelationQueryModel())).Select(x => x.Title)));

// The news module's save: before-saved hooks, the save, after-saved hooks, each lowest Order first.
static async Task SaveAsync(Guid applicationId, object item, IEnumerable<IInterceptor> before, IEnumerable<IInterceptor> after)
{
    // OrderBy is stable, so hooks with equal Order run in list order, and an empty list runs
    // nothing. The function is static, so it takes the application id as a parameter instead of
    // capturing app.
    foreach (var hook in before.OrderBy(x => x.Order))
    {
        await hook.InterceptAsync(applicationId, item);
    }
    // The news module stores the item here.
    foreach (var hook in after.OrderBy(x => x.Order))
    {
        await hook.InterceptAsync(applicationId, item);
    }
}

// Captures app and urlMngService. It prints the related object's type and id for the record stored
// under the address.
async Task PrintRecordedAsync(string label, string uri)
{
    var recorded = await urlMngService.FindByUriAsync(app, uri);
    Console.WriteLine($"{label}{uri} -> {recorded.RelatedObj.ObjectType} {recorded.RelatedObj.ObjectId}");
}

async Task RecordPageAsync(string uri)
{
    var pageId = Guid.NewGuid();
    await urlMngService.SaveAsync(app, new UrlEntity { Uri = uri, RelatedObj = new UrlRelatedObject { ObjectType = "page", ObjectId = pageId.ToString() } });
    Console.WriteLine($"page:            {uri} {pageId}");
}

// Adds the article, with CategoryCodes taken from the categories' codes, plus one link per
// category carrying the article's publish flag. Code filters and link lookups thus see the same
// categories. With no categories, the code list is empty and no links are written.
ArticleResponseModel SeedArticle(string title, bool isPublish, params CategoryResponseModel[] categories)
{
    var seeded = new ArticleResponseModel { Id = Guid.NewGuid(), Title = title, IsPublish = isPublish, ArticleContent = "<p>" + title + "</p>", CategoryCodes = categories.Select(x => x.Code).ToList() };
    articleService.Add(app, seeded);
    foreach (var linked in categories)
    {
        relations.Add(app, new ArticleObjectRelationModel { ArticleId = seeded.Id, ObjectId = linked.Id, IsPublish = isPublish });
    }
    return seeded;
}
