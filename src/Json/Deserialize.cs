/*
 * Delegate type for a function that turns a string into an object.
 */
namespace Json
{
    public delegate object Deserialize(string data);
}
