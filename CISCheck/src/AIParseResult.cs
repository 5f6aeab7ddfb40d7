/*
 * Carries the outcome of one parse; the constructor creates the AIData list empty, so it starts
 * non-null.
 */
using System.Net.Mime;
using System.Text.Json.Serialization;

namespace CISCheck;

public class AIParseResult
{
    public bool success;
    public List<AIData> AIList;
    public string rawCode;
    public string AcModeCode;
    public AIParseResult()
    {
        AIList = new List<AIData>();
    }
}
