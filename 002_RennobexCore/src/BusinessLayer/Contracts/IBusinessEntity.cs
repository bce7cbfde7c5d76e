/*
 * Describes an entity with a settable integer Id and a read-only Name.
 */
using System;
using NorreRia.Transport;


namespace Rennobex.Core.BusinessLayer.Contracts
{
    public interface IBusinessEntity
    {
        Int32 Id { get; set; }
        String Name { get; }

    }
}
