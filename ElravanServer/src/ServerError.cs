/*
 * Error codes a RequestResult carries; None marks success, and the tasks fall back to
 * UnknownError.
 */
namespace Elravan.Server
{
    public enum ServerError
    {
        None,
        AuthError,
        UnknownError,
        UnknownUser,
        HashMismatch,
        ProcessError,
        ServiceError,
        PaymentError,
        CommonError,
        DbError,
        UnderAttack,
        InvalidBuildId,
    }
}
