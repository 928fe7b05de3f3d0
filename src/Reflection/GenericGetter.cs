namespace Reflection
{
    /// <summary>
    /// Reads one member of the given object.
    /// </summary>
    public delegate object GenericGetter(object obj);
}
