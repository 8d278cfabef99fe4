/*
 * Exposes the outbox and inbox admin stores and the outbox dispatcher over HTTP: two GET routes
 * return message lists as JSON, and one POST runs a dispatch. Each instance method only forwards
 * to its injected service and returns that service's task.
 */
using Fake.Messaging.Admin;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Routing;

namespace Fake.Messaging.Dashboard;

public class MessagingDashboardApi(
    IMessageOutboxAdminStore outboxStore,
    IMessageInboxAdminStore inboxStore,
    IMessageOutboxDispatcher dispatcher)
{
    /// <summary>
    /// Route handlers take the API as a parameter, so it is resolved from request services, and the
    /// paths are relative to whatever builder is passed in.
    /// </summary>
    public static void MapEndpoints(IEndpointRouteBuilder endpoints)
    {
        endpoints.MapGet("/api/outbox", (MessagingDashboardApi api) => api.GetOutboxAsync());
        endpoints.MapGet("/api/inbox", (MessagingDashboardApi api) => api.GetInboxAsync());
        endpoints.MapPost("/api/outbox/dispatch", (MessagingDashboardApi api) => api.DispatchAsync());
    }

    public Task<List<MessageInfo>> GetOutboxAsync() => outboxStore.GetListAsync();

    public Task<List<MessageInfo>> GetInboxAsync() => inboxStore.GetListAsync();

    public Task DispatchAsync() => dispatcher.DispatchAsync();
}
