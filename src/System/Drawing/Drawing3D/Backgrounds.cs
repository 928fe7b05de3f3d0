/*
 * Six named background choices, valued 0 through 5 in declaration order.
 */
namespace System.Drawing.Drawing3D
{
    public enum Backgrounds
    {
        LightStone,
        DarkStone,
        DaySky,
        NightSky,
        Sunset,
        Transparent
    }
}
