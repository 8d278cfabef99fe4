/*
 * Binds the dashboard options to the "Messaging:Dashboard" configuration section, then registers
 * the dashboard API along with fallback stores and a fallback dispatcher.
 */
using Fake.Messaging;
using Fake.Modularity;
using Microsoft.Extensions.DependencyInjection;

namespace Fake.Messaging.Dashboard;

[DependsOn(typeof(FakeMessagingModule))]
public class FakeMessagingDashboardModule : FakeModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        var configuration = context.Services.GetConfiguration();
        context.Services.Configure<MessagingDashboardOptions>(configuration.GetSection("Messaging:Dashboard"));
        context.Services.AddFakeMessagingDashboard();
    }
}
