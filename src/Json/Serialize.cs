/*
 * Delegate type for a function that turns an object into a string.
 */
namespace Json
{
    public delegate string Serialize(object data);
}
