namespace CISCheck;

/// <summary>
/// No fields are read from it; exists so codeResolveData deserializes into a distinct type.
/// </summary>
public class CRPTCodeResolveData
{
}
