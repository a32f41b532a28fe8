// Stand-in for the Jil serializer, which no registry here serves: only the name the program uses.
namespace Jil
{
    /// <summary>
    /// Empty here; Jil's Options carries serializer settings.
    /// </summary>
    public class Options
    {
    }
}
