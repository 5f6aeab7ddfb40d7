namespace CISCheck
{
    /// <summary>
    /// Some dummy class to execute at Android
    /// </summary>
    public class Resource : _Microsoft.Android.Resource.Designer.Resource
    {
    }
}
