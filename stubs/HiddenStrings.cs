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
    }
}

// Stand-in for the same tool's start-up call in WndSettings' constructor: it does nothing.
namespace vh4QXnkZ5qQgvn2Q0J
{
    public static class KiUJN0Vg2ItfYU9bSD
    {
        public static void OaMDqNcz1oEV5()
        {
        }
    }
}
