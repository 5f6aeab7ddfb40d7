/*
 * Extends CRPTGoodData with a numeric receiptDate read from tobaccoData JSON.
 */
using System.Text.Json.Serialization;

namespace CISCheck;

public class CRPTTobaccoData: CRPTGoodData
{
  
   [JsonPropertyName("receiptDate")]
   public long receiptDate { get; set; }
}
