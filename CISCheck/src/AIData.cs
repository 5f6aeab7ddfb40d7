/*
 * One parsed code field: identifier, display name and captured text.
 */
namespace CISCheck
{
    public struct AIData
    {
        public string AI;
        public string Name;
        public string Text;
    }
}
