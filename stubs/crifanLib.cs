// Stand-in for crifanLib, a third-party helper library that no package serves; only the call SetNetPoint makes,
// a plain HTTP GET through WebRequest (so the proxy setting applies), its body decoded with the named charset.
using System.IO;
using System.Net;
using System.Text;

class crifanLib
{
    public string getUrlRespHtml(string url, string charset)
    {
        using (WebResponse resp = WebRequest.Create(url).GetResponse())
        using (StreamReader reader = new StreamReader(resp.GetResponseStream(), Encoding.GetEncoding(charset)))
        {
            return reader.ReadToEnd();
        }
    }
}
