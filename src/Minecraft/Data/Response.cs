/*
 * Carries an error code and message; both stay null unless assigned.
 */
namespace Minecraft.Data
{
    public class Response
    {
        public string error { get; set; }
        public string errorMessage { get; set; }
    }
}
