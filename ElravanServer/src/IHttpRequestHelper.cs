namespace Elravan.Server
{
    /// <summary>
    /// Supplies per-platform request settings: URLs, platform, version, language and retry policy.
    /// </summary>
    public interface IHttpRequestHelper
    {
        /// <summary>
        /// Получить строковое представление для запроса
        /// </summary>
        /// <param name="urlType">Тип (назначение) запроса</param>
        /// <returns>строка c URL-адресом для выполнения запроса конкретного типа</returns>
        string GetUrl(UrlType urlType);

        /// <summary>
        /// Получить имя текущей платформы
        /// </summary>
        string Platform { get; }

        /// <summary>
        /// Получить версию игры
        /// </summary>
        string Version { get; }

        /// <summary>
        /// Получить код текущего языка
        /// </summary>
        string Lang { get; }

        /// <summary>
        /// Максимальное количество попыток выполнения запроса
        /// </summary>
        int MaxRetries { get; }

        /// <summary>
        /// Returns the delay to wait before the given retry attempt.
        /// </summary>
        float GetRetryDelay(int retry);
    }
}
