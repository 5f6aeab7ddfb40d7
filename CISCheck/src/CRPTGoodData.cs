using System.Text.Json.Serialization;

namespace CISCheck;

/// <summary>
/// Members shared by every per-group block of the response.
/// </summary>
public class CRPTGoodData
{
   [JsonPropertyName("status")]
   public string status { get; set; }
}
