/*
 * Serves the dashboard as one inline HTML page. Its script loads the outbox and inbox lists from
 * the API and shows each message's creation time and name. Its Dispatch button posts to the
 * dispatch route and then reloads the outbox. The API base comes from the page's own URL, so
 * /admin, /admin/ and /admin/dashboard.html all resolve to /admin/api/.
 */
using Microsoft.AspNetCore.Http;

namespace Fake.Messaging.Dashboard;

public static class MessagingDashboardStaticFiles
{
    // Finds the API beside the page from {path}, {path}/ and {path}/dashboard.html alike.
    private const string Page = """
    <!DOCTYPE html>
    <title>Messaging</title>
    <h2>Outbox</h2><ul id="outbox"></ul><button onclick="fetch(api + 'outbox/dispatch', { method: 'POST' }).then(() => show('outbox'))">Dispatch</button>
    <h2>Inbox</h2><ul id="inbox"></ul>
    <script>
    const api = location.pathname.replace(/\/?(dashboard\.html)?$/, '/api/');
    async function show(box) {
        const messages = await (await fetch(api + box)).json();
        document.getElementById(box).replaceChildren(...messages.map(m =>
            Object.assign(document.createElement('li'), { textContent: `${m.creationTime} ${m.name}` })));
    }
    show('outbox');
    show('inbox');
    </script>
    """;

    public static Task WriteUiAsync(HttpContext context, MessagingDashboardOptions options)
    {
        // The content type is set before writing, because headers can no longer change once the
        // body has started.
        context.Response.ContentType = "text/html; charset=utf-8";
        return context.Response.WriteAsync(Page);
    }
}
