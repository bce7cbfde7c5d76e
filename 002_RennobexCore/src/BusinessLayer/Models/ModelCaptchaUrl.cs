using NorreRia.Transport;

namespace Rennobex.Core.BusinessLayer.Models
{
    /// <summary>
    /// Record read from the CaptchaNeed response. Field 0 holds the captcha image URL that
    /// CaptchaNeed returns.
    /// </summary>
    public class ModelCaptchaUrl : Record
    {
        public ModelCaptchaUrl()
            : base(typeof(ModelCaptchaUrl))
        { }

        /// <summary>
        /// User captcha with simple columns.
        /// </summary>
        /// <param name="columns">User record.</param>
        public ModelCaptchaUrl(Record columns)
            : base(typeof(ModelCaptchaUrl), columns)
        { }

        /// <summary>
        /// URL к изображению c ответом
        /// </summary>
        [Field(0)]
        public string CaptchaUrl { get; set; }
    }
}
