/*
 * Plain data holder grouping a timestamp, a profile id and name, and user textures.
 */
namespace Minecraft.Data
{
    public class PropertyValue
    {
        public long timestamp { get; set; }
        public string profileId { get; set; }
        public string profileName { get; set; }
        public UserTextures textures { get; set; }
    }
}
