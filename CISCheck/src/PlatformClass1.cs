namespace CISCheck
{
    /// <summary>
    /// Some dummy class to execute at Android
    /// </summary>
    public class PlatformClass1
    {
    }
}
