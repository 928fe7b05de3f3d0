/*
 * Byte-backed choice between Perspective (0) and Isometric (1) projection.
 */
namespace System.Drawing.Drawing3D
{
    public enum ProjectionTypes : byte
    {
        Perspective = 0,
        Isometric = 1
    }
}
