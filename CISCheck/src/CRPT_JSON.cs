/*
 * Three subclasses of CRPTGoodData add category-specific fields, each bound by System.Text.Json to
 * the JSON property of the same name.
 */
using System.Text.Json.Serialization;

namespace CISCheck;

public class CRPTAlcoholData : CRPTGoodData {
	[JsonPropertyName("fullName")]
	public string fullName { get; set; }
	[JsonPropertyName("capacity")]
	public float? capacity { get; set; }
	[JsonPropertyName("alcoholVolume")]
	public float? alcoholVolume { get; set; }
}

public class CRPTPetfoodData : CRPTGoodData {
	[JsonPropertyName("prVetDocumentLink")]
	public string prVetDocumentLink { get; set; }
	[JsonPropertyName("prVetDocument")]
	public string prVetDocument { get; set; }
}
/// <summary>
/// Same two fields as CRPTPetfoodData, declared separately.
/// </summary>
public class CRPTSeafoodData : CRPTGoodData {
	[JsonPropertyName("prVetDocumentLink")]
	public string prVetDocumentLink { get; set; }
	[JsonPropertyName("prVetDocument")]
	public string prVetDocument { get; set; }
}
