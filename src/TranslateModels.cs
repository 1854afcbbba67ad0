/*
 * Defines the object shape a JSON translation response is deserialized into: the query, a list of
 * translations, an error code, web entries pairing one key with several values, dictionary and
 * web-dictionary links, and speech URLs. Every property binds to the JSON key of its own name,
 * except Language.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

internal sealed class TranslateModels
{

    public sealed class DictRef
    {
        public DictRef()
        {
        }

        public string url { get; set; }
    }
    /// <summary>
    /// 序列化的翻译JSON实体类
    /// </summary>
    public sealed class TranslateResponse
    {
        public TranslateResponse()
        {
        }

        public string tSpeakUrl { get; set; }

        public List<TranslateModels.WebTranslation> web { get; set; }

        public string query { get; set; }

        public List<string> translation { get; set; }

        public string errorCode { get; set; }

        public TranslateModels.DictRef dict { get; set; }

        public TranslateModels.WebDictRef webdict { get; set; }

        /// <summary>
        /// Bound to the JSON key "l" rather than to the property name.
        /// </summary>
        [JsonProperty("l")]
        public string Language { get; set; }

        public string speakUrl { get; set; }
    }

    public sealed class WebTranslation
    {
        public WebTranslation()
        {
        }

        public List<string> value { get; set; }

        public string key { get; set; }
    }

    public sealed class WebDictRef
    {
        public WebDictRef()
        {
        }

        public string url { get; set; }
    }
}
