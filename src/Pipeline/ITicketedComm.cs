using System;

namespace DRAROLIO.Communication.Contracts.Pipeline
{
    /// <summary>
    /// Client has this ticket, server has it in dictionary with the users ID, so server can use this ticket for requests
    /// for the given client.
    /// </summary>
    public interface ITicketedComm
    {
        /// <summary>
        /// Key the server maps to a user's id so it can make requests on that client's behalf.
        /// </summary>
        Guid Ticket { get; set; }
    }
}
