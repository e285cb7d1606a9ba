/*
 * Contract for objects that carry an optional, settable client identifier.
 */
using System;

namespace DRAROLIO.Communication.Contracts.Pipeline
{
    public interface IClientTicket
    {
        Guid? ClientId { get; set; }
    }
}
