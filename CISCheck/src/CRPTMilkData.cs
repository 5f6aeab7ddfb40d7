/*
 * Extends CRPTGoodData with two strings bound to the prVetDocumentLink and prVetDocument keys of
 * milkData.
 */
using System.Text.Json.Serialization;

namespace CISCheck;

public class CRPTMilkData: CRPTGoodData
{
    
   [JsonPropertyName("prVetDocumentLink")]
   public string prVetDocumentLink { get; set; }
   [JsonPropertyName("prVetDocument")]
   public string prVetDocument { get; set; }
   
    
    
}
