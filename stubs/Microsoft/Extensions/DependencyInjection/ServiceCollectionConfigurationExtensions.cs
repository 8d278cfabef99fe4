// Stand-in for the module system's configuration lookup.
using Microsoft.Extensions.Configuration;

namespace Microsoft.Extensions.DependencyInjection;

public static class ServiceCollectionConfigurationExtensions
{
    // The host may register it through a factory.
    public static IConfiguration GetConfiguration(this IServiceCollection services) =>
        services.BuildServiceProvider().GetRequiredService<IConfiguration>();
}
