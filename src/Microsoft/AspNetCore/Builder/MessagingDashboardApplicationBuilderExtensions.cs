/*
 * Mounts the dashboard API endpoints and UI page under a configurable path prefix, once per
 * application builder. If the builder can register endpoints directly, they go into a route group.
 * Otherwise a branched pipeline with its own routing handles them. Both ways serve the UI at the
 * prefix root and at "/dashboard.html".
 */
using Fake.Messaging.Dashboard;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;

namespace Microsoft.AspNetCore.Builder;

public static class MessagingDashboardApplicationBuilderExtensions
{
    private const string MappedKey = "Fake.Messaging.Dashboard.Mapped";

    public static IApplicationBuilder UseFakeMessagingDashboard(this IApplicationBuilder app)
    {
        // A marker in the builder's shared Properties makes repeat calls do nothing, so routes are
        // not mapped twice.
        if (app.Properties.ContainsKey(MappedKey))
            return app;

        app.Properties[MappedKey] = true;

        var options = app.ApplicationServices.GetRequiredService<IOptions<MessagingDashboardOptions>>().Value;
        // Null or blank gives "/messaging", "ops" becomes "/ops", and "/ops" is kept unchanged.
        var pathMatch = NormalizePath(options.PathMatch);

        if (app is IEndpointRouteBuilder endpoints)
        {
            var group = endpoints.MapGroup(pathMatch);
            MessagingDashboardApi.MapEndpoints(group);
            group.MapGet("/", async ctx => await MessagingDashboardStaticFiles.WriteUiAsync(ctx, options));
            group.MapGet("/dashboard.html", async ctx => await MessagingDashboardStaticFiles.WriteUiAsync(ctx, options));
            return app;
        }

        // Map strips the prefix from the request path, so the branch's endpoints are mapped
        // relative to it.
        app.Map(pathMatch, branch =>
        {
            branch.UseRouting();
            branch.UseEndpoints(branchEndpoints =>
            {
                MessagingDashboardApi.MapEndpoints(branchEndpoints);
                branchEndpoints.MapGet("/", async ctx => await MessagingDashboardStaticFiles.WriteUiAsync(ctx, options));
                branchEndpoints.MapGet("/dashboard.html", async ctx => await MessagingDashboardStaticFiles.WriteUiAsync(ctx, options));
            });
        });

        return app;
    }

    private static PathString NormalizePath(string? pathMatch)
    {
        if (string.IsNullOrWhiteSpace(pathMatch))
            return "/messaging";

        return pathMatch.StartsWith('/') ? pathMatch : "/" + pathMatch;
    }
}
