// Stand-in for the TencentCloud machine translation client (API version 2018-03-21; not served by
// any registry): the batch text translation the translator calls, sent through the common client.
using TencentCloud.Common;
using TencentCloud.Common.Profile;
using TencentCloud.Tmt.V20180321.Models;

namespace TencentCloud.Tmt.V20180321
{
    public class TmtClient : AbstractClient
    {
        public TmtClient(Credential credential, string region, ClientProfile profile)
            : base("tmt.tencentcloudapi.com", "2018-03-21", credential, region, profile)
        {
        }

        public TextTranslateBatchResponse TextTranslateBatchSync(TextTranslateBatchRequest req)
        {
            return Request<TextTranslateBatchResponse>(req, "TextTranslateBatch");
        }
    }
}

namespace TencentCloud.Tmt.V20180321.Models
{
    public class TextTranslateBatchRequest : AbstractModel
    {
        public string Source { get; set; }

        public string Target { get; set; }

        public long? ProjectId { get; set; }

        public string[] SourceTextList { get; set; }
    }

    public class TextTranslateBatchResponse : AbstractModel
    {
        public string Source { get; set; }

        public string Target { get; set; }

        public string[] TargetTextList { get; set; }

        public string RequestId { get; set; }
    }
}
