/*
 * UserBase adds an id, a name and two flags to Response's error fields; User adds a properties
 * array.
 */
namespace Minecraft.Data
{
    public class UserBase : Response
    {
        public string id { get; set; }
        public string name { get; set; }
        public bool legacy { get; set; }
        public bool demo { get; set; }
    }

    public class User : UserBase
    {
        public Property[] properties { get; set; }
    }
}
