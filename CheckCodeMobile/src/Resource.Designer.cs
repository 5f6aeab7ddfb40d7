#pragma warning disable 1591

namespace CheckCodeMobile
{
	public class Resource : global::_Microsoft.Android.Resource.Designer.ResourceConstant {
		
		public Resource() {
		}
	}
}
