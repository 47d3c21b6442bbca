using GALREVAN.Framework.Business.Interceptors;
using Microsoft.Extensions.Configuration;

namespace GALREVAN.PortalMng.Business.Tests;

/// <summary>
/// What the tests share: the caller's configuration and the news module's save pipeline.
/// </summary>
internal static class Fixtures
{
    /// <summary>A configuration in memory, with the address extension when one is given.</summary>
    public static IConfiguration Configuration(string extension = null)
    {
        var settings = new Dictionary<string, string?>();
        if (extension != null)
        {
            settings["ApplicationIntegrationSettings:DefaultSetting:ApplicationSettings:UriExtension"] = extension;
        }
        return new ConfigurationBuilder().AddInMemoryCollection(settings).Build();
    }

    /// <summary>Runs the hooks around a save the way the news module does, lowest Order first.</summary>
    public static async Task SaveAsync(Guid applicationId, object item, params IInterceptor[] hooks)
    {
        foreach (var hook in hooks.OrderBy(x => x.Order))
        {
            await hook.InterceptAsync(applicationId, item);
        }
    }
}
