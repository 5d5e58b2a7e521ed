using System.Security.Cryptography;
using System.Text;

namespace Elravan.Utils
{
  public static class Md5
  {
    /// <summary>
    /// The MD5 of the text's UTF-8 bytes, in lower-case hex.
    /// </summary>
    public static string GetHash(string text)
    {
      using (var md5 = MD5.Create())
      {
        var builder = new StringBuilder();
        foreach (var b in md5.ComputeHash(Encoding.UTF8.GetBytes(text)))
          builder.Append(b.ToString("x2"));
        return builder.ToString();
      }
    }
  }
}
