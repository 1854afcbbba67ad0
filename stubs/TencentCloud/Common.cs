// Stand-in for the TencentCloud SDK common part (not served by any registry): credential, profiles,
// the JSON model base and the client that signs a call with TC3-HMAC-SHA256 and posts it to the
// endpoint the caller names. A reply carrying an error, or no reply, throws.
using System;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TencentCloud.Common.Profile;

namespace TencentCloud.Common
{
    public class Credential
    {
        public string SecretId { get; set; }

        public string SecretKey { get; set; }
    }

    public abstract class AbstractModel
    {
        public static string ToJsonString(AbstractModel model)
        {
            return JsonConvert.SerializeObject(model, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
        }

        public static T FromJsonString<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }
    }

    public class TencentCloudSDKException : Exception
    {
        public TencentCloudSDKException(string message, string requestId) : base(message)
        {
            RequestId = requestId;
        }

        public string RequestId { get; private set; }
    }

    public abstract class AbstractClient
    {
        private readonly Credential credential;

        private readonly string region;

        private readonly string version;

        private readonly ClientProfile profile;

        protected AbstractClient(string endpoint, string version, Credential credential, string region, ClientProfile profile)
        {
            this.credential = credential;
            this.region = region;
            this.version = version;
            this.profile = profile ?? new ClientProfile();
            if (this.profile.HttpProfile == null)
            {
                this.profile.HttpProfile = new HttpProfile();
            }
            if (string.IsNullOrEmpty(this.profile.HttpProfile.Endpoint))
            {
                this.profile.HttpProfile.Endpoint = endpoint;
            }
        }

        protected T Request<T>(AbstractModel request, string action)
        {
            string host = profile.HttpProfile.Endpoint;
            string service = host.Split('.')[0];
            string payload = AbstractModel.ToJsonString(request);
            string contentType = "application/json; charset=utf-8";
            long timestamp = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
            string date = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(timestamp).ToString("yyyy-MM-dd");
            string canonicalRequest = "POST\n/\n\ncontent-type:" + contentType + "\nhost:" + host + "\n\ncontent-type;host\n" + Sha256Hex(payload);
            string scope = date + "/" + service + "/tc3_request";
            string stringToSign = "TC3-HMAC-SHA256\n" + timestamp + "\n" + scope + "\n" + Sha256Hex(canonicalRequest);
            byte[] secretDate = HmacSha256(Encoding.UTF8.GetBytes("TC3" + credential.SecretKey), date);
            byte[] secretService = HmacSha256(secretDate, service);
            byte[] secretSigning = HmacSha256(secretService, "tc3_request");
            string signature = ToHex(HmacSha256(secretSigning, stringToSign));

            HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create("https://" + host + "/");
            webRequest.Method = "POST";
            webRequest.ContentType = contentType;
            webRequest.Timeout = profile.HttpProfile.Timeout * 1000;
            webRequest.Headers.Add("Authorization", "TC3-HMAC-SHA256 Credential=" + credential.SecretId + "/" + scope + ", SignedHeaders=content-type;host, Signature=" + signature);
            webRequest.Headers.Add("X-TC-Action", action);
            webRequest.Headers.Add("X-TC-Timestamp", timestamp.ToString());
            webRequest.Headers.Add("X-TC-Version", version);
            webRequest.Headers.Add("X-TC-Region", region);
            byte[] body = Encoding.UTF8.GetBytes(payload);
            using (Stream stream = webRequest.GetRequestStream())
            {
                stream.Write(body, 0, body.Length);
            }
            string reply;
            using (WebResponse webResponse = webRequest.GetResponse())
            using (StreamReader reader = new StreamReader(webResponse.GetResponseStream(), Encoding.UTF8))
            {
                reply = reader.ReadToEnd();
            }
            JObject response = (JObject)JObject.Parse(reply)["Response"];
            if (response == null)
            {
                throw new TencentCloudSDKException(reply, string.Empty);
            }
            JToken error = response["Error"];
            if (error != null)
            {
                throw new TencentCloudSDKException(error["Code"] + ": " + error["Message"], (string)response["RequestId"]);
            }
            return response.ToObject<T>();
        }

        private static string Sha256Hex(string text)
        {
            using (SHA256 sha = SHA256.Create())
            {
                return ToHex(sha.ComputeHash(Encoding.UTF8.GetBytes(text)));
            }
        }

        private static byte[] HmacSha256(byte[] key, string text)
        {
            using (HMACSHA256 hmac = new HMACSHA256(key))
            {
                return hmac.ComputeHash(Encoding.UTF8.GetBytes(text));
            }
        }

        private static string ToHex(byte[] bytes)
        {
            return BitConverter.ToString(bytes).Replace("-", string.Empty).ToLowerInvariant();
        }
    }
}

namespace TencentCloud.Common.Profile
{
    public class ClientProfile
    {
        public HttpProfile HttpProfile { get; set; }
    }

    public class HttpProfile
    {
        public HttpProfile()
        {
            Timeout = 60;
        }

        public string Endpoint { get; set; }

        // Seconds.
        public int Timeout { get; set; }
    }
}
