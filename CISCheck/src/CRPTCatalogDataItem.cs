using System.Text.Json.Serialization;

namespace CISCheck;

/// <summary>
/// One product card of the goods catalogue; the JSON names are the member names.
/// </summary>
public class CRPTCatalogDataItem
{
   [JsonPropertyName("good_name")]
   public string good_name { get; set; }
   [JsonPropertyName("good_img")]
   public string? good_img { get; set; }
   [JsonPropertyName("good_attrs")]
   public List<good_attrsItem> good_attrs { get; set; }
}

/// <summary>
/// One attribute of a product card; attribute 13796 holds the excise product code.
/// </summary>
public class good_attrsItem
{
   [JsonPropertyName("attr_id")]
   public int attr_id { get; set; }
   [JsonPropertyName("attr_value")]
   public string attr_value { get; set; }
}
