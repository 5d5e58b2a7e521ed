/*
 * Abstracts restarting the whole application behind one parameterless call.
 */
namespace Elravan.Auth
{
  public interface IAppReloader
  {
    void ReloadApp();
  }
}
