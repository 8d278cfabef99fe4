// Stand-in for the messaging package's module and dispatcher.
using Fake.Modularity;

namespace Fake.Messaging;

public class FakeMessagingModule : FakeModule
{
}

public interface IMessageOutboxDispatcher
{
    Task DispatchAsync();
}

public class NullMessageOutboxDispatcher : IMessageOutboxDispatcher
{
    public static NullMessageOutboxDispatcher Instance { get; } = new();

    public Task DispatchAsync() => Task.CompletedTask;
}
