/*
 * Runs a round trip through an in-memory loopback pipeline. Sending a message calls the registered
 * receive handler directly, and the handler prints the message and stores it under its text. The
 * store is then read back for the stored key and for a key that was never set. The handler must be
 * set before the first send, because the loopback calls whatever handler it holds.
 */
#:project ../src/DRAROLIO.Communication.Contracts.csproj
#:property Nullable=disable
using DRAROLIO.Communication.Contracts.Example;
using DRAROLIO.Communication.Contracts.Pipeline;
using DRAROLIO.Communication.Contracts.Storage;

var loopback = new Loopback();
IPersistantObjectStore store = new DictionaryStore();
IIncomingPipeline<Message> incoming = loopback;
incoming.SetDataReceivedHandler((message, clientId) =>
{
    // A send without a client id passes null, which prints as "no client".
    Console.WriteLine($"{message.Text} from {(clientId.HasValue ? clientId.ToString() : "no client")}");
    // The text is the key, so a later message with the same text replaces the stored one.
    store.TrySetObject(message.Text, message);
    return Task.CompletedTask;
});

IOutgoingPipeline<Message> outgoing = loopback;
var client = Guid.NewGuid();
await outgoing.SendDataAsync(new Message { Text = "hello", ClientId = client, Ticket = Guid.NewGuid() }, client);
await outgoing.SendDataAsync(new Message { Text = "broadcast" });

if (store.TryGetObject("hello", out Message stored))
{
    Console.WriteLine($"stored: {stored.Text}, client {stored.ClientId}, ticket {stored.Ticket}");
}
// Nothing was stored under "never", so the lookup fails.
if (!store.TryGetObject("never", out Message _))
{
    Console.WriteLine("never: missing");
}

namespace DRAROLIO.Communication.Contracts.Example
{
    public class Message : IClientTicket, ITicketedComm
    {
        public string Text { get; set; }
        public Guid? ClientId { get; set; }
        public Guid Ticket { get; set; }
    }

    public class Loopback : IOutgoingPipeline<Message>, IIncomingPipeline<Message>
    {
        private Func<Message, Guid?, Task> handler;

        public void SetDataReceivedHandler(Func<Message, Guid?, Task> handler) => this.handler = handler;

        /// <summary>
        /// Calls the handler synchronously and returns the handler's task; the cancellation token
        /// is ignored.
        /// </summary>
        public Task SendDataAsync(Message data, Guid? clientId = null, CancellationToken ct = default) => handler(data, clientId);
    }

    public class DictionaryStore : IPersistantObjectStore
    {
        private readonly Dictionary<string, object> objects = new Dictionary<string, object>();

        public bool TryGetObject<TObject>(string key, out TObject o)
        {
            // A key that holds a value of another type counts as not found, and the out value is
            // then the type's default.
            var found = objects.TryGetValue(key, out var value) && value is TObject;
            o = found ? (TObject)value : default;
            return found;
        }

        public bool TrySetObject<TObject>(string key, TObject o)
        {
            // The indexer overwrites an existing key, so this always succeeds.
            objects[key] = o;
            return true;
        }
    }
}
