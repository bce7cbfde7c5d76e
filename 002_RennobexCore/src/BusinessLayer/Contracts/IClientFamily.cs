/*
 * Describes a client's first, last and middle names, NomerSnils and image URL, all settable, plus
 * a read-only UnicId string.
 */
using System;
using NorreRia.Transport;


namespace Rennobex.Core.BusinessLayer.Contracts
{
    public interface IClientFamily
    {
        String FirstName { get; set; }
        String LastName { get; set; }
        String MiddleName { get; set; }
        String NomerSnils { get; set; }
        String UnicId { get; }
        String ClientImageUrl { get; set; }
    }
}
