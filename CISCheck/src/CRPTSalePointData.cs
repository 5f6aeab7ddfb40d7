/*
 * Maps the sale point JSON object to four optional strings. It also declares the member-less shoes
 * and soft-drinks good-data subclasses, and CRPTResponse reuses the soft-drinks one for waterData.
 */
using System.Text.Json.Serialization;

namespace CISCheck;

public class CRPTSalePointData
{
      [JsonPropertyName("inn")]
      public string? inn { get; set; } 
      [JsonPropertyName("legalEntity")]
      public string? legalEntity { get; set; }
      [JsonPropertyName("address")]
      public string? address { get; set; }
      [JsonPropertyName("storeName")]
      public string? storeName { get; set; }

}
public class CRPTShoesData: CRPTGoodData
{
}
public class CRPTSoftDrinksData: CRPTGoodData
{
}
