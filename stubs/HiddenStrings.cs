// Stand-in for the program's hidden strings (shared/PLAN.md section 3): nothing is decoded.
// SerialKey.decrypt returns its first argument unchanged and each member of the other class
// returns its own name.
namespace HyperSync
{
    public static class SerialKey
    {
        public static string decrypt(string text, string key) => text;
    }

    public static class SkodpcksdP2394ffcasldfjkJKJASDifj
    {
        public static string tabs => nameof(tabs);
        public static string tab136 => nameof(tab136);
        public static string tab137 => nameof(tab137);
        public static string tab175 => nameof(tab175);
        public static string tab267 => nameof(tab267);
        public static string tab269 => nameof(tab269);
        public static string tab271 => nameof(tab271);
        public static string tab273 => nameof(tab273);
        public static string tab275 => nameof(tab275);
    }
}
