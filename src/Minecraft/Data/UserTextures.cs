/*
 * Pairs skin and cape textures; either one stays null when unset.
 */
namespace Minecraft.Data
{
    public class UserTextures
    {
        public Texture SKIN { get; set; }
        public Texture CAPE { get; set; }
    }
}
