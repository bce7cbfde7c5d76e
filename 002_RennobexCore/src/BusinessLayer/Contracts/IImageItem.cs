/*
 * Exposes one read-write string, ImageUrl, for items that carry an image.
 */
using NorreRia.Transport;


namespace Rennobex.Core.BusinessLayer.Contracts
{
    public interface IImageItem
    {
        string ImageUrl { get; set; }
    }
}
