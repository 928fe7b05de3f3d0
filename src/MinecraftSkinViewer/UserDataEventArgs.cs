using System;

namespace MinecraftSkinViewer
{
    // Contains brand new skin data, its content and username.
    public class UserDataEventArgs : EventArgs
    {
        public string Username { get; private set; }
        public byte[] Data { get; private set; }

        /// <summary>
        /// Data comes first, then username; the array is kept by reference, not copied.
        /// </summary>
        public UserDataEventArgs(byte[] data, string username)
        {
            Username = username;
            Data = data;
        }
    }
}
