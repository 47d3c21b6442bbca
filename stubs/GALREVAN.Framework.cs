// Stand-in for the maker's GALREVAN.Framework module (Common, Entities, Entities.Interfaces,
// Business.Interceptors, MvcModules), which can't be had. It holds only the types and members
// that this library calls, written from those callers.
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace GALREVAN.Framework.Common
{
    /// <summary>
    /// One page of a list, with the number of all the items that matched.
    /// </summary>
    public class Pagination<T>
    {
        /// <summary>The items of this page.</summary>
        public IEnumerable<T> Content { get; set; }

        /// <summary>How many items matched, over all pages.</summary>
        public int TotalRecords { get; set; }
    }

    /// <summary>
    /// Text helpers.
    /// </summary>
    public static class Utils
    {
        /// <summary>
        /// Turns a title into a lower-case address slug: Vietnamese marks are dropped (đ/Đ to d),
        /// each run of other characters becomes one '-', and no '-' stands at either end.
        /// </summary>
        public static string ConvertToUrl(string text)
        {
            var decomposed = text.Replace('đ', 'd').Replace('Đ', 'd').Normalize(NormalizationForm.FormD);
            var slug = new StringBuilder();
            foreach (var character in decomposed)
            {
                if (CharUnicodeInfo.GetUnicodeCategory(character) != UnicodeCategory.NonSpacingMark)
                {
                    slug.Append(char.IsAsciiLetterOrDigit(character) ? char.ToLowerInvariant(character) : '-');
                }
            }
            return Regex.Replace(slug.ToString(), "-+", "-").Trim('-');
        }
    }

    /// <summary>
    /// Copies between models.
    /// </summary>
    public static class AutoMapExtensions
    {
        /// <summary>
        /// A new <typeparamref name="TDestination"/> with each property of the same name and type
        /// copied from the source.
        /// </summary>
        public static TDestination AutoMap<TSource, TDestination>(this TSource source) where TDestination : new()
        {
            var destination = new TDestination();
            foreach (var target in typeof(TDestination).GetProperties().Where(p => p.CanWrite))
            {
                var property = typeof(TSource).GetProperty(target.Name);
                if (property != null && property.CanRead && property.PropertyType == target.PropertyType)
                {
                    target.SetValue(destination, property.GetValue(source));
                }
            }
            return destination;
        }
    }

    /// <summary>
    /// The stand-ins' own store: items kept in memory per application. <see cref="Add"/> seeds it.
    /// </summary>
    public abstract class InMemoryStore<T>
    {
        private readonly List<(Guid ApplicationId, T Item)> _items = new();

        /// <summary>Adds an item to an application's data.</summary>
        public void Add(Guid applicationId, T item)
        {
            _items.Add((applicationId, item));
        }

        /// <summary>The application's items, in the order they were added.</summary>
        protected IEnumerable<T> ItemsOf(Guid applicationId)
        {
            return _items.Where(x => x.ApplicationId == applicationId).Select(x => x.Item);
        }

        /// <summary>
        /// The page that <paramref name="currentPage"/> (from 1) and <paramref name="pageSize"/>
        /// name, or all matches when no page size is given.
        /// </summary>
        protected static Pagination<TItem> Page<TItem>(IEnumerable<TItem> matches, int? currentPage, int? pageSize)
        {
            var all = matches.ToList();
            var content = pageSize is int size ? all.Skip(((currentPage ?? 1) - 1) * size).Take(size) : all;
            return new Pagination<TItem> { Content = content.ToList(), TotalRecords = all.Count };
        }
    }
}

namespace GALREVAN.Framework.Entities
{
    /// <summary>
    /// A label attached to an entity.
    /// </summary>
    public class LabelsObj
    {
    }
}

namespace GALREVAN.Framework.Entities.Interfaces
{
    /// <summary>An entity with an id.</summary>
    public interface IIdEntity
    {
        /// <summary>The entity's id.</summary>
        Guid Id { get; set; }
    }

    /// <summary>An entity with a search-engine address.</summary>
    public interface ISeoEntity
    {
        /// <summary>The entity's public address.</summary>
        string SeoUri { get; set; }
    }

    /// <summary>An entity with a title.</summary>
    public interface ITitleEntity
    {
    }

    /// <summary>An entity with a code.</summary>
    public interface ICodeEntity
    {
    }

    /// <summary>An entity with a name.</summary>
    public interface INameEntity
    {
    }

    /// <summary>An entity with a description.</summary>
    public interface IDescriptionEntity
    {
    }

    /// <summary>An entity with an image.</summary>
    public interface IImageEntity
    {
    }

    /// <summary>An entity with a sort order.</summary>
    public interface IOrderEntity
    {
    }

    /// <summary>An entity with labels.</summary>
    public interface ILabelObjectsEntity
    {
    }
}

namespace GALREVAN.Framework.Business.Interceptors
{
    /// <summary>
    /// A hook that a module's save pipeline runs around a save, lowest <see cref="Order"/> first.
    /// </summary>
    public interface IInterceptor
    {
        /// <summary>Where the hook runs among the others.</summary>
        int Order { get; set; }

        /// <summary>
        /// Runs the hook on the saved item; a hook acts only on an item of its own type.
        /// </summary>
        Task InterceptAsync(Guid applicationId, object item);
    }
}

namespace GALREVAN.Framework.MvcModules
{
    /// <summary>
    /// The portal settings that the web front end reads.
    /// </summary>
    public interface IPortalSetting
    {
    }
}
