/*
 * Maps the shared dialog string names of this namespace onto the application's string resource
 * ids, so callers use these names while the texts come from the app's own resources.
 */
namespace Rennobex.Droid.Core.LocalizationConst
{
    /// <summary>
    /// Строки общих диалогов Droid.Core (идентификаторы строк приложения).
    /// </summary>
    public static class Resource
    {
        public const int SelectAllItems = Rennobex.Droid.Resource.String.All;
        public const int ButtonCancel = Rennobex.Droid.Resource.String.Cancel;
        public const int ButtonClearAll = Rennobex.Droid.Resource.String.ClearValue;
        public const int ButtonOk = Rennobex.Droid.Resource.String.Ok;
        public const int ButtonYes = Rennobex.Droid.Resource.String.yes_text;
        /// <summary>
        /// The removal-confirmation error reuses the generic error-code string and has no text of
        /// its own.
        /// </summary>
        public const int ProfileRemoveConfirmationError = Rennobex.Droid.Resource.String.ErrorCode;
        public const int MessageAddReviewTechError = Rennobex.Droid.Resource.String.ErrorService;
    }
}
