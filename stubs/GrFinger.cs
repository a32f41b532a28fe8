// Stand-in for the Griaule fingerprint SDK (AxGrFingerXLib, TGrFinger), a device library that can't be had here:
// only the names the program uses, with no behaviour.
namespace AxGrFingerXLib
{
    /// <summary>
    /// A plain class here; a generated Ax wrapper derives from AxHost.
    /// </summary>
    public class AxGrFingerXCtrl
    {
    }
}

namespace TGrFinger
{
    public class TemplateData
    {
    }
}
