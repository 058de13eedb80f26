// Stand-in for the product's hidden string table: it decodes nothing and holds none of
// the hidden texts; each call returns the number it is given, as text.
namespace StringLookup
{
    public static class StringTable
    {
        public static string JoM3MDTR3h(int id)
        {
            return id.ToString();
        }
    }
}
