/*
 * Six pose choices, from Default (0) to Zombie (5) in declaration order.
 */
namespace System.Drawing.Drawing3D
{
    public enum Positions
    {
        Default,
        Outstretched,
        Walking,
        Running,
        Sitting,
        Zombie
    }
}
