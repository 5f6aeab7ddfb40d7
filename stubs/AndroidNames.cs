// Stand-in for names that only the Android build of the library and the app makes: the Android
// namespaces their `using` lines name, and the base classes of the generated Resource designers.
// Each assembly compiles this file in, since an empty namespace must be declared in the assembly
// that uses it. It does nothing.

namespace Android.App { }
namespace Android.Runtime { }
namespace Android.OS { }
namespace Android.Util { }
namespace Android.Views { }

namespace _Microsoft.Android.Resource.Designer
{
    public class Resource { }
    public class ResourceConstant { }
}
