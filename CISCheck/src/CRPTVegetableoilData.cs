/*
 * Member-less CRPTGoodData subclass that CRPTResponse fills from the vegetableoilData JSON object.
 */
using System.Text.Json.Serialization;

namespace CISCheck;

public class CRPTVegetableoilData: CRPTGoodData
{
}
