namespace Minecraft.Data
{
    /// <summary>
    /// One profile property as the session service sends it; value is Base64 text.
    /// </summary>
    public class Property
    {
        public string name { get; set; }
        public string value { get; set; }
        public string signature { get; set; }
    }
}
