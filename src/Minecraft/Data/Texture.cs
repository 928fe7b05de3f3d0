/*
 * Holds one texture's url string, which is null until set.
 */
namespace Minecraft.Data
{
    public class Texture
    {
        public string url { get; set; }
    }
}
