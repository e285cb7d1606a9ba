/*
 * Sends data asynchronously, with an optional client id and a cancellation token.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace DRAROLIO.Communication.Contracts.Pipeline
{
    public interface IOutgoingPipeline<TData>
    {
        Task SendDataAsync(TData data, Guid? clientId = null, CancellationToken ct = default(CancellationToken));
    }

}
