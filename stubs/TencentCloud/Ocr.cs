// Stand-in for the TencentCloud OCR client (API version 2018-11-19; not served by any registry):
// the two calls the OCR helpers make, sent through the common client. Fields the request JSON
// brings beyond the named ones are sent on unchanged, and the reply's other fields are kept.
using System.Collections.Generic;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TencentCloud.Common;
using TencentCloud.Common.Profile;
using TencentCloud.Ocr.V20181119.Models;

namespace TencentCloud.Ocr.V20181119
{
    public class OcrClient : AbstractClient
    {
        public OcrClient(Credential credential, string region, ClientProfile profile)
            : base("ocr.tencentcloudapi.com", "2018-11-19", credential, region, profile)
        {
        }

        public Task<GeneralBasicOCRResponse> GeneralBasicOCR(GeneralBasicOCRRequest req)
        {
            return Task.Run(() => Request<GeneralBasicOCRResponse>(req, "GeneralBasicOCR"));
        }

        public Task<EduPaperOCRResponse> EduPaperOCR(EduPaperOCRRequest req)
        {
            return Task.Run(() => Request<EduPaperOCRResponse>(req, "EduPaperOCR"));
        }
    }
}

namespace TencentCloud.Ocr.V20181119.Models
{
    public class GeneralBasicOCRRequest : AbstractModel
    {
        public string ImageBase64 { get; set; }

        [JsonExtensionData]
        public IDictionary<string, JToken> Other { get; set; }
    }

    public class GeneralBasicOCRResponse : AbstractModel
    {
        public TextDetection[] TextDetections { get; set; }

        public string RequestId { get; set; }

        [JsonExtensionData]
        public IDictionary<string, JToken> Other { get; set; }
    }

    public class TextDetection
    {
        public string DetectedText { get; set; }

        public long? Confidence { get; set; }

        public Coord[] Polygon { get; set; }

        [JsonExtensionData]
        public IDictionary<string, JToken> Other { get; set; }
    }

    public class Coord
    {
        public long? X { get; set; }

        public long? Y { get; set; }
    }

    public class EduPaperOCRRequest : AbstractModel
    {
        public string ImageBase64 { get; set; }

        [JsonExtensionData]
        public IDictionary<string, JToken> Other { get; set; }
    }

    public class EduPaperOCRResponse : AbstractModel
    {
        public TextDetectionEduPaper[] EduPaperInfos { get; set; }

        public long? Angle { get; set; }

        public string RequestId { get; set; }

        [JsonExtensionData]
        public IDictionary<string, JToken> Other { get; set; }
    }

    public class TextDetectionEduPaper
    {
        public string Item { get; set; }

        public string DetectedText { get; set; }

        public ItemCoord Itemcoord { get; set; }
    }

    public class ItemCoord
    {
        public long? X { get; set; }

        public long? Y { get; set; }

        public long? Width { get; set; }

        public long? Height { get; set; }
    }
}
