// Stand-in for the program's hidden string table. The table's data is not part of these
// sources and is not decoded here: every id gives a placeholder token ("s" + id), the same each
// time and different for each id. It is not the hidden text.
namespace EncodedStrings
{
    public static class Table
    {
        public static string Get(int id)
        {
            return "s" + id;
        }

        // The same tool's start-up call in WndSettings' constructor: here it does nothing.
        public static void Initialize()
        {
        }
    }
}
