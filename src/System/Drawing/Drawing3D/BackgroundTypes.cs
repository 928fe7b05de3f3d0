/*
 * Three background kinds, Color, Gradient and Texture, valued 0 to 2 by default.
 */
namespace System.Drawing.Drawing3D
{
    public enum BackgroundTypes
    {
        Color,
        Gradient,
        Texture
    }
}
