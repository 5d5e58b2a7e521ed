/*
 * Supplies a single string value on demand through GetOdin.
 */
namespace Elravan.Auth
{
  public interface IOdinProvider
  {
    string GetOdin();
  }
}
