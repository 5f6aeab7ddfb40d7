/*
 * Member-less CRPTGoodData subclass that CRPTResponse fills from the groceryData JSON object.
 */
using System.Text.Json.Serialization;

namespace CISCheck;

public class CRPTGroceryData: CRPTGoodData
{
}
