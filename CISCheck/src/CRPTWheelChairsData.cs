/*
 * Member-less CRPTGoodData subclass that CRPTResponse fills from the wheelchairsData JSON object.
 */
using System.Text.Json.Serialization;

namespace CISCheck;

public class CRPTWheelChairsData: CRPTGoodData
{
}
