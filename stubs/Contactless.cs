// Stand-in for the contactless card SDK (TContactless), a device library that can't be had here:
// the program only names its namespace, which needs one type to exist.
namespace TContactless
{
    internal static class ContactlessSdk
    {
    }
}
