/*
 * Looks a player up in two requests: the name to an account id on ApiUrl, then the id to a profile
 * on SessionServerUrl. It then decodes the profile's textures property into the skin address and
 * timestamp, and GetSkin downloads the image at that address. Both lookups go through Get, which
 * turns error fields in the reply, or the error body of a failed request, into an Exception
 * carrying the service's message.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Json;

namespace Minecraft
{
    /// <summary>
    /// Looks players up on the game's web services, whose addresses come from the appSettings
    /// ApiUrl and SessionServerUrl, and fetches their skins.
    /// </summary>
    public static class Client
    {
        public static string ApiUrl { get; set; } = ConfigurationManager.AppSettings["ApiUrl"];
        public static string SessionServerUrl { get; set; } = ConfigurationManager.AppSettings["SessionServerUrl"];

        /// <summary>
        /// Throws with the service's errorMessage when the name is unknown or the request fails,
        /// and when the player has no skin.
        /// </summary>
        public static User GetUser(string name)
        {
            // Escaping keeps characters such as spaces or slashes inside one path segment.
            var account = Get<Data.UserBase>(ApiUrl + "/users/profiles/minecraft/" + Uri.EscapeDataString(name));
            var profile = Get<Data.User>(SessionServerUrl + "/session/minecraft/profile/" + account.id);
            Data.Property textures = (profile.properties ?? new Data.Property[0]).FirstOrDefault(p => p.name == "textures");
            // The property value is Base64 of UTF-8 JSON, read like any other reply.
            Data.PropertyValue value = textures == null ? null : JsonReader.Read<Data.PropertyValue>(Encoding.UTF8.GetString(Convert.FromBase64String(textures.value)));
            if (value?.textures?.SKIN == null)
                throw new Exception(account.name + " has no skin.");
            // timestamp counts milliseconds since the Unix epoch in UTC, so 1000 gives one second
            // past the epoch.
            return new User
            {
                Name = account.name,
                UUID = account.id,
                IsMojangAccount = !account.legacy,
                IsDemo = account.demo,
                SkinUrl = value.textures.SKIN.url,
                LastUpdateDate = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddMilliseconds(value.timestamp)
            };
        }

        public static byte[] GetSkin(User user)
        {
            using (var web = new WebClient())
                return web.DownloadData(user.SkinUrl);
        }

        private static T Get<T>(string url) where T : Data.Response
        {
            try
            {
                using (var web = new WebClient { Encoding = Encoding.UTF8 })
                {
                    T reply = JsonReader.Read<T>(web.DownloadString(url));
                    if (reply.error != null || reply.errorMessage != null)
                        throw new Exception(reply.errorMessage ?? reply.error);
                    return reply;
                }
            }
            catch (WebException ex) when (ex.Response != null)
            {
                // Only a WebException carrying an HTTP response reaches here; others, such as a
                // failed connection, pass on unchanged. The error body is read as a Response for
                // its errorMessage.
                using (var reader = new StreamReader(ex.Response.GetResponseStream()))
                    throw new Exception(JsonReader.Read<Data.Response>(reader.ReadToEnd()).errorMessage ?? ex.Message);
            }
        }
    }
}
