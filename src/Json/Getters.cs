/*
 * Groups a Name string, an lcName string and a GenericGetter into one value.
 */
using Reflection;

namespace Json
{
    internal struct Getters
    {
        public string Name;
        public string lcName;
        public GenericGetter Getter;
    }
}
