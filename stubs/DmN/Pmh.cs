// Stand-in for the program's string table. The build this code came from hides its texts behind
// HK5; none is decoded here. Each id gives a neutral placeholder made from the id alone.
namespace DmN
{
    internal static class Pmh
    {
        internal static string HK5(int id)
        {
            // A SaveFileDialog throws on a filter without a "|".
            return id == 11892 ? "s" + id + "|*" : "s" + id;
        }
    }
}
