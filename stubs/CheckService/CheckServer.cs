// Stand-in for the marking-code check service (ГИС МТ): answers
// GET /mobile/check?code=…&codeType=datamatrix from a data file of registered codes.
using System.Net;
using System.Text;
using System.Text.Json.Nodes;

namespace CheckService;

public static class CheckServer
{
    /// <summary>
    /// Serves the codes of dataFile, an object whose keys are code identities (01 + GTIN + 21 +
    /// serial) and whose values are the records answered for them, until the listener is stopped.
    /// </summary>
    public static HttpListener Start(int port, string dataFile)
    {
        JsonObject codes = JsonNode.Parse(File.ReadAllText(dataFile))!.AsObject();
        var listener = new HttpListener();
        listener.Prefixes.Add($"http://127.0.0.1:{port}/mobile/check/");
        listener.Start();
        Task.Run(() =>
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (HttpListenerException)
                {
                    return; // stopped
                }
                Answer(context, codes);
            }
        });
        return listener;
    }

    private static void Answer(HttpListenerContext context, JsonObject codes)
    {
        using HttpListenerResponse response = context.Response;
        string? code = context.Request.QueryString["code"];
        if (string.IsNullOrEmpty(code))
        {
            response.StatusCode = 400;
            return;
        }
        // The identity ends at the first group separator; what follows it are the check fields.
        string identity = code.Split('\u001d')[0];
        JsonObject record = codes[identity]?.DeepClone().AsObject() ?? new JsonObject();
        record["codeFounded"] = codes.ContainsKey(identity);
        record["code"] = code;
        response.ContentType = "application/json; charset=utf-8";
        response.OutputStream.Write(Encoding.UTF8.GetBytes(record.ToJsonString()));
    }
}
