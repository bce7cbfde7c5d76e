using System;


namespace Rennobex.Core.BusinessLayer.Contracts
{
    /// <summary>
    /// Unlike IReviewItem, the time is a DateTime rather than a display string.
    /// </summary>
    public interface IReviewItemExt
    {
        // Время, когда оставлен отзыв
        DateTime MessageTime { get; }
        
        // Источник отзыва
        String RateSource { get; }
        
        // Текст отзыва
        String Body { get; }
        
        // Автор
        String Author { get; }

        // Ссылка на источник
        String SourceUrl { get; }
    }
}
