using System.Text.Json;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace CISCheck;

/// <summary>
/// Asks the check service about a code and lays out the code's identifiers on the results page.
/// </summary>
public static class CCResponseWorkerMAUI
{
    private static readonly HttpClient client = new HttpClient();

    /// <summary>
    /// The environment variable CRPT_CHECK_URL, where it is set, else the service's public
    /// mobile check address.
    /// </summary>
    private static string CheckUrl =>
        Environment.GetEnvironmentVariable("CRPT_CHECK_URL") ?? "https://mobile.api.crpt.ru/mobile/check";

    /// <summary>
    /// Blocks until the service answers. The code goes through GS1CodeParser first, so that group
    /// separators a camera dropped are put back. A failed request or an error status throws.
    /// </summary>
    public static CRPTResponse GetCodeInfo(string code)
    {
        string url = CheckUrl + "?code=" + Uri.EscapeDataString(GS1CodeParser.Parse(code).rawCode) + "&codeType=datamatrix";
        using HttpResponseMessage response = client.GetAsync(url).GetAwaiter().GetResult();
        response.EnsureSuccessStatusCode();
        string body = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
        CRPTResponse cr = JsonSerializer.Deserialize<CRPTResponse>(body);
        cr.json = body;
        return cr;
    }

    /// <summary>
    /// Runs on every answer: adds a not-found label when cr is null or the code was not found,
    /// then a header and a value label for each identifier of the code.
    /// </summary>
    public static void GenOutput(CRPTResponse cr, VerticalStackLayout layout, string code)
    {
        if (cr == null || !cr.codeFounded)
        {
            layout.Add(NewLabel("Код не найден в ГИС МТ", null));
        }
        foreach (AIData ai in GS1CodeParser.Parse(code).AIList)
        {
            layout.Add(NewLabel(ai.Name, Color.FromArgb("#512BD4")));
            layout.Add(NewLabel(ai.Text, null));
        }
    }

    // Looks like the results page's own labels: a header label has the accent text colour.
    private static Label NewLabel(string text, Color? textColor)
    {
        return new Label
        {
            Padding = new Thickness(5, 1, 5, 1),
            BackgroundColor = Color.FromArgb("#F8F8FF"),
            LineBreakMode = LineBreakMode.WordWrap,
            TextColor = textColor,
            Text = text
        };
    }
}
