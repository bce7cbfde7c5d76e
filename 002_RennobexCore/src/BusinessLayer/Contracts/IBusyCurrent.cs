/*
 * Exposes a single read-write integer, IsBusyCurrent, for implementing types.
 */
using System;
using NorreRia.Transport;


namespace Rennobex.Core.BusinessLayer.Contracts
{
    public interface IBusyCurrent
    {
        Int32 IsBusyCurrent { get; set; }

    }
}
