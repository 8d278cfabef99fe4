// Stand-in for the messaging package's admin stores.
namespace Fake.Messaging.Admin;

public record MessageInfo(Guid Id, string Name, DateTime CreationTime);

public interface IMessageOutboxAdminStore
{
    Task<List<MessageInfo>> GetListAsync();
}

public interface IMessageInboxAdminStore
{
    Task<List<MessageInfo>> GetListAsync();
}

public class NullMessageOutboxAdminStore : IMessageOutboxAdminStore
{
    public static NullMessageOutboxAdminStore Instance { get; } = new();

    public Task<List<MessageInfo>> GetListAsync() => Task.FromResult(new List<MessageInfo>());
}

public class NullMessageInboxAdminStore : IMessageInboxAdminStore
{
    public static NullMessageInboxAdminStore Instance { get; } = new();

    public Task<List<MessageInfo>> GetListAsync() => Task.FromResult(new List<MessageInfo>());
}
