/*
 * Empty class with Android namespaces imported; it holds no members.
 */
using Android.App;
using Android.Runtime;

namespace CISCheck
{
	public class MainClass
	{
	}
}
