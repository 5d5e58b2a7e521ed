using JsonFx.Json;

namespace Elravan.Server.Result
{
    /// <summary>
    /// Adds the user id and auth key to the common error and message fields.
    /// </summary>
    public class AuthResult : RequestResult
    {
        /// <summary>
        /// Идентификатор пользователя
        /// </summary>
        [JsonName("userId")]
        public string UserId { get; set; }

        /// <summary>
        /// Ключ авторизации
        /// </summary>
        [JsonName("authKey")]
        public string AuthKey { get; set; }
    }
}
