// Stand-in for the Unity engine's WWW: the download is made at once with .NET's own client; an
// address that is not http(s) is read as a file, a relative one below the working folder.
using System;
using System.Buffers.Binary;
using System.IO;
using System.Net.Http;
using System.Text;

namespace UnityEngine;

public class WWW
{
    public readonly string url, error, data;
    readonly byte[] bytes;

    public WWW(string url)
    {
        this.url = url;
        try
        {
            if (url.StartsWith("http"))
                using (HttpClient client = new HttpClient())
                    bytes = client.GetByteArrayAsync(url).Result;
            else
                bytes = File.ReadAllBytes(url);
            data = Encoding.UTF8.GetString(bytes);
        }
        catch (Exception e)
        {
            error = (e.InnerException ?? e).Message;
        }
    }

    // The size is read from the PNG header; no pixels are decoded.
    public Texture2D texture => new Texture2D(BinaryPrimitives.ReadInt32BigEndian(bytes.AsSpan(16)), BinaryPrimitives.ReadInt32BigEndian(bytes.AsSpan(20)));
}
