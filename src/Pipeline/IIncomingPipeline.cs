/*
 * Registers an async callback that receives incoming data plus an optional client id.
 */
using System;
using System.Threading.Tasks;

namespace DRAROLIO.Communication.Contracts.Pipeline
{
    public interface IIncomingPipeline<TData>
    {
        void SetDataReceivedHandler(Func<TData, Guid?, Task> handler);
    }
}
