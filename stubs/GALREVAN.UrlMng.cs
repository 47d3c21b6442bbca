// Stand-in for the maker's GALREVAN.UrlMng module (Business, Entities), which can't be had. It
// holds only the types and members that this library calls, written from those callers; the URL
// store keeps its entries in memory.
using GALREVAN.Framework.Common;
using GALREVAN.Framework.Entities.Interfaces;
using GALREVAN.UrlMng.Entities;
using Microsoft.Extensions.Configuration;

namespace GALREVAN.UrlMng.Entities
{
    /// <summary>
    /// A public address and the object it leads to.
    /// </summary>
    public class UrlEntity
    {
        /// <summary>The address, e.g. "/default_article".</summary>
        public string Uri { get; set; }

        /// <summary>The object that the address leads to.</summary>
        public UrlRelatedObject RelatedObj { get; set; }
    }

    /// <summary>
    /// The object behind an address: its kind and its id.
    /// </summary>
    public class UrlRelatedObject
    {
        /// <summary>The kind of object, e.g. "news-article".</summary>
        public string ObjectType { get; set; }

        /// <summary>The object's id as text.</summary>
        public string ObjectId { get; set; }
    }
}

namespace GALREVAN.UrlMng.Business
{
    /// <summary>
    /// URL management: the addresses of an application's objects.
    /// </summary>
    public interface IUrlMngService
    {
        /// <summary>The entry recorded for the address, or null when there is none.</summary>
        Task<UrlEntity> FindByUriAsync(Guid applicationId, string uri);

        /// <summary>Records an address; a later record of the same address replaces it.</summary>
        Task SaveAsync(Guid applicationId, UrlEntity url);
    }

    /// <summary>
    /// <see cref="IUrlMngService"/> over entries kept in memory.
    /// </summary>
    public class UrlMngService : InMemoryStore<UrlEntity>, IUrlMngService
    {
        /// <inheritdoc />
        public Task<UrlEntity> FindByUriAsync(Guid applicationId, string uri)
        {
            return Task.FromResult(ItemsOf(applicationId).LastOrDefault(x => x.Uri == uri));
        }

        /// <inheritdoc />
        public Task SaveAsync(Guid applicationId, UrlEntity url)
        {
            Add(applicationId, url);
            return Task.CompletedTask;
        }
    }

    /// <summary>
    /// Builds the public address of an item.
    /// </summary>
    public interface IUrlGenerator<T>
    {
        /// <summary>The address of <paramref name="baseObject"/>, of the kind <paramref name="objectType"/>.</summary>
        string GenerateUri(string objectType, T baseObject);
    }

    /// <summary>
    /// The plain address rule, from what every item has: "/" + kind + "/" + id, in lower case.
    /// </summary>
    public class UrlGenerator<T> : IUrlGenerator<T> where T : IIdEntity
    {
        /// <summary>Creates the generator for a module that reads its settings.</summary>
        public UrlGenerator(IUrlMngService urlMngService, IConfiguration configuration) : this(urlMngService)
        {
        }

        /// <summary>Creates the generator.</summary>
        public UrlGenerator(IUrlMngService urlMngService)
        {
        }

        /// <inheritdoc />
        public virtual string GenerateUri(string objectType, T baseObject)
        {
            return ("/" + objectType + "/" + baseObject.Id).ToLower();
        }
    }

    /// <summary>
    /// Before a save, fills an empty SeoUri with the generator's address; a set one stays.
    /// </summary>
    public class GenerateSeoEntityBeforeSavedInterceptor<T> where T : ISeoEntity
    {
        private readonly IUrlGenerator<T> _urlGenerator;

        /// <summary>Creates the hook over the generator of its items' addresses.</summary>
        public GenerateSeoEntityBeforeSavedInterceptor(IUrlGenerator<T> urlGenerator)
        {
            _urlGenerator = urlGenerator;
        }

        /// <summary>The kind of object that the addresses are made for.</summary>
        public virtual string ObjectType { get; set; }

        /// <summary>Fills the SeoUri of an item of type <typeparamref name="T"/>.</summary>
        public virtual Task InterceptAsync(Guid applicationId, object item)
        {
            if (item is T entity && string.IsNullOrEmpty(entity.SeoUri))
            {
                entity.SeoUri = _urlGenerator.GenerateUri(ObjectType, entity);
            }
            return Task.CompletedTask;
        }
    }

    /// <summary>
    /// After a save, records the item's address in URL management under
    /// <see cref="ObjectType"/> with the item's id.
    /// </summary>
    public class BaseUrlInterceptor<T> where T : IIdEntity
    {
        private readonly IUrlGenerator<T> _urlGenerator;
        private readonly IUrlMngService _urlMngService;

        /// <summary>Creates the hook over the address generator and the URL store.</summary>
        public BaseUrlInterceptor(IUrlGenerator<T> urlGenerator, IUrlMngService urlMngService)
        {
            _urlGenerator = urlGenerator;
            _urlMngService = urlMngService;
        }

        /// <summary>Where the hook runs among the others.</summary>
        public int Order { get; set; }

        /// <summary>The kind of object that the addresses are recorded for.</summary>
        public string ObjectType { get; set; }

        /// <summary>Records the address of an item of type <typeparamref name="T"/>.</summary>
        public virtual async Task InterceptAsync(Guid applicationId, object item)
        {
            if (item is T entity)
            {
                await _urlMngService.SaveAsync(applicationId, new UrlEntity
                {
                    Uri = _urlGenerator.GenerateUri(ObjectType, entity),
                    RelatedObj = new UrlRelatedObject { ObjectType = ObjectType, ObjectId = entity.Id.ToString() }
                });
            }
        }
    }
}
