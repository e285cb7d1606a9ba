using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DRAROLIO.Communication.Contracts.Pipeline
{
    /// <summary>
    /// Contract for a server hosting clients; disposing it is part of the contract, so callers own
    /// its lifetime and must dispose it.
    /// </summary>
    public interface IHost : IDisposable
    {
        /// <summary>
        /// Will halt further code execution, except to wherever it's shutdown by another thread.
        /// </summary>
        Task BeginHostingAsync();

        /// <summary>
        /// Whether or not the host is actively hosting.
        /// </summary>
        bool IsHosting();

        /// <summary>
        /// Get all client Ids of connected clients.
        /// </summary>
        IEnumerable<Guid> GetActiveClientIds();

        /// <summary>
        /// Calls the provided callback when clients have changed.
        /// </summary>
        void SetClientsChangedHandler(Action<IList<Guid>> clientsChanged);

        /// <summary>
        /// Close communication with the client.
        /// </summary>
        bool RemoveActiveClient(Guid clientId);
    }
}
