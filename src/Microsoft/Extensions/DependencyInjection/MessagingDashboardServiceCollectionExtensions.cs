/*
 * Registers the dashboard options and API, plus do-nothing fallbacks for the outbox and inbox
 * admin stores and the outbox dispatcher. The TryAdd calls only register a service when none is
 * registered yet, so a store or dispatcher registered earlier keeps its own implementation.
 */
using Fake.Messaging;
using Fake.Messaging.Admin;
using Fake.Messaging.Dashboard;
using Microsoft.Extensions.DependencyInjection.Extensions;

namespace Microsoft.Extensions.DependencyInjection;

public static class MessagingDashboardServiceCollectionExtensions
{
    public static IServiceCollection AddFakeMessagingDashboard(
        this IServiceCollection services,
        Action<MessagingDashboardOptions>? configure = null)
    {
        // This keeps IOptions resolvable with defaults even when configure is null.
        services.AddOptions<MessagingDashboardOptions>();
        if (configure is not null)
            services.Configure(configure);

        services.TryAddTransient<IMessageOutboxAdminStore>(_ => NullMessageOutboxAdminStore.Instance);
        services.TryAddTransient<IMessageInboxAdminStore>(_ => NullMessageInboxAdminStore.Instance);
        services.TryAddSingleton<IMessageOutboxDispatcher>(_ => NullMessageOutboxDispatcher.Instance);
        services.TryAddScoped<MessagingDashboardApi>();

        return services;
    }
}
