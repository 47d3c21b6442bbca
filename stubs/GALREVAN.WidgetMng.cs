// Stand-in for the maker's GALREVAN.WidgetMng module (Business, Entities, Entities.Interfaces,
// Models.Navigation), which can't be had. It holds only the types and members that this library
// calls, written from those callers; its services keep their data in memory.
using GALREVAN.Framework.Common;
using GALREVAN.WidgetMng.Entities;
using GALREVAN.WidgetMng.Models.Navigation;

namespace GALREVAN.WidgetMng.Entities
{
    /// <summary>One placed instance of a widget module, with its own settings.</summary>
    public class ModuleContentEntity
    {
        /// <summary>The instance's id, as the placeholders in a page name it.</summary>
        public Guid Id { get; set; }

        /// <summary>The code of the module's definition.</summary>
        public string ModuleCode { get; set; }

        /// <summary>The instance's settings.</summary>
        public object MetadataContentObj { get; set; }
    }

    /// <summary>The definition of a widget module.</summary>
    public class ModuleDefinitionEntity
    {
        /// <summary>The definition's id.</summary>
        public Guid Id { get; set; }

        /// <summary>The definition's code.</summary>
        public string Code { get; set; }

        /// <summary>The module's markup.</summary>
        public string Content { get; set; }

        /// <summary>The kind of module.</summary>
        public string Type { get; set; }

        /// <summary>When the definition last changed.</summary>
        public DateTime? LastModifiedOnDate { get; set; }

        /// <summary>Where the module's view lies.</summary>
        public string ComponentPath { get; set; }
    }

    /// <summary>A module placed on a page: its definition and its instance.</summary>
    public class PageModuleInfo
    {
        /// <summary>The instance's id.</summary>
        public Guid Id { get; set; }

        /// <summary>The definition's id.</summary>
        public Guid ModuleId { get; set; }

        /// <summary>The definition's code.</summary>
        public string ModuleCode { get; set; }

        /// <summary>The module's markup.</summary>
        public string Content { get; set; }

        /// <summary>The kind of module.</summary>
        public string Type { get; set; }

        /// <summary>When the definition last changed.</summary>
        public DateTime? LastModifiedOnDate { get; set; }

        /// <summary>Where the module's view lies.</summary>
        public string ComponentPath { get; set; }

        /// <summary>The instance's settings.</summary>
        public object MetadataContentObj { get; set; }
    }

    /// <summary>A navigation menu entry.</summary>
    public class NavigationEntity
    {
        /// <summary>The entry's id.</summary>
        public Guid Id { get; set; }

        /// <summary>The kind of menu, e.g. "main".</summary>
        public string Type { get; set; }

        /// <summary>The name shown.</summary>
        public string Name { get; set; }

        /// <summary>Whether the entry is published.</summary>
        public bool IsPublish { get; set; }

        /// <summary>When the entry starts to show; null for always.</summary>
        public DateTime? PublishStartDate { get; set; }

        /// <summary>When the entry stops showing; null for never.</summary>
        public DateTime? PublishEndDate { get; set; }
    }
}

namespace GALREVAN.WidgetMng.Entities.Interfaces
{
    /// <summary>A page layout.</summary>
    public interface IPageLayout
    {
    }
}

namespace GALREVAN.WidgetMng.Models.Navigation
{
    /// <summary>Filters for navigation menus.</summary>
    public class NavigationQueryModel
    {
        /// <summary>The kind of menu.</summary>
        public string Type { get; set; }

        /// <summary>Published or not; null for any.</summary>
        public bool? IsPublish { get; set; }

        /// <summary>The entries shown from this time on; null does not filter.</summary>
        public DateTime? PublishStartDate { get; set; }

        /// <summary>The entries shown until this time; null does not filter.</summary>
        public DateTime? PublishEndDate { get; set; }
    }
}

namespace GALREVAN.WidgetMng.Business
{
    /// <summary>The placed instances of widget modules.</summary>
    public interface IModuleContentService
    {
        /// <summary>The instances with these ids.</summary>
        Task<IEnumerable<ModuleContentEntity>> ListByIdsAsync(Guid applicationId, IEnumerable<Guid> ids);
    }

    /// <summary><see cref="IModuleContentService"/> over instances kept in memory.</summary>
    public class ModuleContentService : InMemoryStore<ModuleContentEntity>, IModuleContentService
    {
        /// <inheritdoc />
        public Task<IEnumerable<ModuleContentEntity>> ListByIdsAsync(Guid applicationId, IEnumerable<Guid> ids)
        {
            return Task.FromResult<IEnumerable<ModuleContentEntity>>(ItemsOf(applicationId).Where(x => ids.Contains(x.Id)).ToList());
        }
    }

    /// <summary>The definitions of widget modules.</summary>
    public interface IModuleDefinitionService
    {
        /// <summary>The definition with this code, or null.</summary>
        Task<ModuleDefinitionEntity> FindByCodeAsync(Guid applicationId, string code);
    }

    /// <summary><see cref="IModuleDefinitionService"/> over definitions kept in memory.</summary>
    public class ModuleDefinitionService : InMemoryStore<ModuleDefinitionEntity>, IModuleDefinitionService
    {
        /// <inheritdoc />
        public Task<ModuleDefinitionEntity> FindByCodeAsync(Guid applicationId, string code)
        {
            return Task.FromResult(ItemsOf(applicationId).FirstOrDefault(x => x.Code == code));
        }
    }

    /// <summary>The navigation menus.</summary>
    public interface INavigationService
    {
        /// <summary>The menu entries that match the filters.</summary>
        Task<IEnumerable<NavigationEntity>> ListAllAsync(Guid applicationId, NavigationQueryModel queryModel);
    }

    /// <summary><see cref="INavigationService"/> over entries kept in memory.</summary>
    public class NavigationService : InMemoryStore<NavigationEntity>, INavigationService
    {
        /// <summary>
        /// The entries of the query's type whose publish window holds the query's: an entry with
        /// no start is open from the beginning, one with no end stays open.
        /// </summary>
        public Task<IEnumerable<NavigationEntity>> ListAllAsync(Guid applicationId, NavigationQueryModel queryModel)
        {
            return Task.FromResult<IEnumerable<NavigationEntity>>(ItemsOf(applicationId).Where(x =>
                x.Type == queryModel.Type
                && (queryModel.IsPublish == null || x.IsPublish == queryModel.IsPublish)
                && (queryModel.PublishStartDate == null || x.PublishStartDate == null || x.PublishStartDate <= queryModel.PublishStartDate)
                && (queryModel.PublishEndDate == null || x.PublishEndDate == null || x.PublishEndDate >= queryModel.PublishEndDate)).ToList());
        }
    }
}
