/*
 * Public user record whose setters are internal, so only this assembly can fill its fields.
 */
using System;

namespace Minecraft
{
    // Represents a Minecraft user
    public class User
    {
        public string Name { get; internal set; }
        public string UUID { get; internal set; }

        public bool IsMojangAccount { get; internal set; }
        public bool IsDemo { get; internal set; }

        public string SkinUrl { get; internal set; }
        /// <summary>
        /// Starts at DateTime.MinValue, which is earlier than any other DateTime.
        /// </summary>
        internal DateTime LastUpdateDate = DateTime.MinValue;
    }
}
