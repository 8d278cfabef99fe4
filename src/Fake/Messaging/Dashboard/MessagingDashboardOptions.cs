/*
 * Holds the optional path the dashboard page and API are served under.
 */
namespace Fake.Messaging.Dashboard;

public class MessagingDashboardOptions
{
    public string? PathMatch { get; set; }
}
