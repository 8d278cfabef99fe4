/*
 * Hosts the dashboard on an in-memory test server and checks its page and all three API routes
 * under the path each case expects. A PathMatch of "admin" gives /admin, while a blank one gives
 * /messaging. Services are added through the module before Build, and the pipeline call runs
 * either directly or inside a UseWhen branch.
 */
using Fake.Messaging.Admin;
using Fake.Modularity;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.TestHost;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Fake.Messaging.Dashboard.Tests;

public class MessagingDashboardTests
{
    [Theory]
    [InlineData("admin", false, "/admin")]
    [InlineData("admin", true, "/admin")]
    [InlineData(" ", false, "/messaging")]
    public async Task ServesPageAndApiUnderPath(string pathMatch, bool branch, string path)
    {
        var builder = WebApplication.CreateBuilder();
        builder.WebHost.UseTestServer();
        builder.Configuration["Messaging:Dashboard:PathMatch"] = pathMatch;
        var outbox = new Store("sent");
        builder.Services.AddSingleton<IMessageOutboxAdminStore>(outbox).AddSingleton<IMessageOutboxDispatcher>(outbox)
            .AddSingleton<IMessageInboxAdminStore>(new Store("received"));
        new FakeMessagingDashboardModule().ConfigureServices(new ServiceConfigurationContext(builder.Services));
        await using var app = builder.Build();
        // A second call must map nothing more.
        if (branch)
            app.UseWhen(_ => true, b => b.UseFakeMessagingDashboard().UseFakeMessagingDashboard());
        else
            app.UseFakeMessagingDashboard().UseFakeMessagingDashboard();
        await app.StartAsync();
        var client = app.GetTestClient();

        // Each URL form must return the page, which is recognised by the dispatch route text in
        // its script.
        foreach (var page in new[] { path, path + "/", path + "/dashboard.html" })
            Assert.Contains("outbox/dispatch", await client.GetStringAsync(page));
        Assert.Contains("sent", await client.GetStringAsync(path + "/api/outbox"));
        Assert.Contains("received", await client.GetStringAsync(path + "/api/inbox"));
        await client.PostAsync(path + "/api/outbox/dispatch", null);
        // One object serves as both the outbox store and the dispatcher, so exactly 1 shows that
        // the POST reached it once.
        Assert.Equal(1, outbox.Dispatched);
    }

    private class Store(string name) : IMessageOutboxAdminStore, IMessageInboxAdminStore, IMessageOutboxDispatcher
    {
        public int Dispatched;

        /// <summary>
        /// Each list holds one message named after its store, and the API assertions find that name
        /// in the JSON.
        /// </summary>
        public Task<List<MessageInfo>> GetListAsync() => Task.FromResult<List<MessageInfo>>([new(Guid.NewGuid(), name, DateTime.UtcNow)]);

        public Task DispatchAsync() => Task.FromResult(++Dispatched);
    }
}
