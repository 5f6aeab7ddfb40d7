/*
 * Member-less CRPTGoodData subclass that CRPTResponse fills from the tiresData JSON object.
 */
using System.Text.Json.Serialization;

namespace CISCheck;

public class CRPTTiresData: CRPTGoodData
{
}
