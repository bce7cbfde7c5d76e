/*
 * Extends IBusinessEntity with a read-only string array, NameLowSplited, alongside Id and Name.
 */
using System;
using NorreRia.Transport;


namespace Rennobex.Core.BusinessLayer.Contracts
{
    public interface IBusinessEntityFiltered : IBusinessEntity
    {
        String[] NameLowSplited { get; }
    }
}
