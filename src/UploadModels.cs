internal sealed class UploadModels
{
    public sealed class UploadInfo
    {
        public int width { get; set; }

        public int height { get; set; }

        public string filename { get; set; }

        public string storename { get; set; }

        public int Size { get; set; }

        public string Path { get; set; }

        public string Hash { get; set; }

        public int timestamp { get; set; }

        public string Ip { get; set; }

        public string Url { get; set; }

        public string delete { get; set; }
    }

    public sealed class UploadResponse
    {
        public string Code { get; set; }

        public UploadModels.UploadInfo Data { get; set; }
    }
}
