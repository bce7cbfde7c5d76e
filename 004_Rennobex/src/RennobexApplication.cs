using System;

namespace Rennobex.Droid
{
    /// <summary>
    /// Состояние приложения: первое приближение карты, когда известно местоположение.
    /// </summary>
    public static class RennobexApplication
    {
        public static Action FirstZoom { get; set; }
    }

    /// <summary>
    /// Отчеты об ошибках.
    /// </summary>
    public static class DataManager
    {
        public static void SendException(Exception exception)
        {
            // Only writes to standard error. Nothing is sent off the device.
            Console.Error.WriteLine("Rennobex: " + exception);
        }
    }
}
