// The app's resource class under the other names its code uses: TormeNo in TelmeZo's settings, and the bare
// Resource of the parts that had their own designer (002, 008, 011). A global "using Resource" alias
// would clash with HomeFragment's own alias (CS1537), so those namespaces get a class of that name.
global using TormeNo = NorviVio.Resource;

namespace Chat
{
    public class Resource : global::NorviVio.Resource
    {
    }
}

namespace NorvaVio.Android
{
    public class Resource : global::NorviVio.Resource
    {
    }
}

namespace TotalPlatformCommon.Android
{
    public class Resource : global::NorviVio.Resource
    {
    }
}
