using System.Text.Json.Serialization;

namespace CISCheck;

/// <summary>
/// Adds the reference-book data of a drug on top of the shared CRPTGoodData members.
/// </summary>
public class CRPTDrugsData: CRPTGoodData
{
   [JsonPropertyName("vidalData")]
   public CRPTVidalData? vidalData { get; set; }
}

/// <summary>
/// images holds the addresses of the drug's pictures.
/// </summary>
public class CRPTVidalData
{
   [JsonPropertyName("images")]
   public List<string>? images { get; set; }
}
