/*
 * Unit tests that check the contract interfaces through minimal stub implementations. They check
 * the defaults SendDataAsync gives its optional arguments, that an IHost can be owned by a using
 * block, and that TryGetObject hands back its value through the out parameter.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using DRAROLIO.Communication.Contracts.Pipeline;
using DRAROLIO.Communication.Contracts.Storage;
using Xunit;

namespace DRAROLIO.Communication.Contracts.Tests
{
    public class ContractTests
    {
        private class Outgoing : IOutgoingPipeline<string>
        {
            /// <summary>
            /// Starts as Guid.Empty rather than null, so the test can tell that a null was actually
            /// passed in.
            /// </summary>
            public Guid? ClientId = Guid.Empty;
            public CancellationToken Token;

            public Task SendDataAsync(string data, Guid? clientId = null, CancellationToken ct = default)
            {
                ClientId = clientId;
                Token = ct;
                return Task.CompletedTask;
            }
        }

        private class Host : IHost
        {
            public bool Disposed;

            /// <summary>
            /// These members only satisfy the interface; the tests use only Dispose.
            /// </summary>
            public Task BeginHostingAsync() => Task.CompletedTask;
            public bool IsHosting() => false;
            public IEnumerable<Guid> GetActiveClientIds() => new Guid[0];
            public void SetClientsChangedHandler(Action<IList<Guid>> clientsChanged) { }
            public bool RemoveActiveClient(Guid clientId) => false;
            public void Dispose() => Disposed = true;
        }

        private class Store : IPersistantObjectStore
        {
            public bool TryGetObject<TObject>(string key, out TObject o)
            {
                // Returns the key itself, cast through object. This works only when TObject is
                // string; any other type throws InvalidCastException.
                o = (TObject)(object)key;
                return true;
            }

            public bool TrySetObject<TObject>(string key, TObject o) => true;
        }

        [Fact]
        public async Task SendingDataAloneGivesNoClientAndAnUncancellableToken()
        {
            var outgoing = new Outgoing();
            IOutgoingPipeline<string> pipeline = outgoing;
            await pipeline.SendDataAsync("hello");
            Assert.Null(outgoing.ClientId);
            // Omitting the token gives default(CancellationToken), which is CancellationToken.None
            // and can never be cancelled.
            Assert.False(outgoing.Token.CanBeCanceled);
        }

        [Fact]
        public void HostInUsingBlockIsDisposed()
        {
            var host = new Host();
            // The using block compiles only because IHost is disposable, and leaving the block
            // calls Dispose.
            using (IHost owned = host)
            {
            }
            Assert.True(host.Disposed);
        }

        [Fact]
        public void TryGetObjectGivesItsResultThroughOut()
        {
            IPersistantObjectStore store = new Store();
            Assert.True(store.TryGetObject("key", out string value));
            Assert.Equal("key", value);
        }
    }
}
