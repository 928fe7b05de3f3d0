/*
 * Byte-backed codes 0 to 5, one for each ordered pair of distinct axes among X, Y and Z.
 */
namespace System.Drawing.Drawing3D
{
    public enum RotationOrders : byte
    {
        XY = 0,
        YX = 1,
        XZ = 2,
        ZX = 3,
        YZ = 4,
        ZY = 5
    }
}
