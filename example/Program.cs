/*
 * Runs a web host that registers the messaging dashboard's services by hand before Build, then
 * serves the dashboard.
 */
#:sdk Microsoft.NET.Sdk.Web
#:project ../src
#:property PublishAot=false
using Fake.Messaging.Dashboard;
using Fake.Modularity;

var builder = WebApplication.CreateBuilder(args);
// Does the module system's part.
new FakeMessagingDashboardModule().ConfigureServices(new ServiceConfigurationContext(builder.Services));
var app = builder.Build();
app.UseFakeMessagingDashboard();
app.Run();
