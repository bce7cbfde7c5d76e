/*
 * Describes a read-only review: its 64-bit id, reviewer id and name, text, time as a string, and
 * integer rating.
 */
using System;
using NorreRia.Transport;


namespace Rennobex.Core.BusinessLayer.Contracts
{
    public interface IReviewItem
    {
        Int64 IdReviewItem { get; }
        Int32 IdReviewer { get; }
        String ReviewerName { get; }
        String Text { get; }
        String ShowDateTime { get; }
        Int32 Rating { get; }
    }
}
