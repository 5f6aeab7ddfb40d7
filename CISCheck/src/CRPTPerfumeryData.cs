/*
 * Member-less CRPTGoodData subclass that CRPTResponse fills from the perfumeryData JSON object.
 */
using System.Text.Json.Serialization;

namespace CISCheck;

public class CRPTPerfumeryData: CRPTGoodData
{
}
