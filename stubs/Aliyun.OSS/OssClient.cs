// Stand-in for the Aliyun object-storage SDK (the calls the upload action makes): objects are kept in a local
// folder, OSS_LOCAL_ROOT or the system temp folder + "oss", as <root>/<bucket>/<key>.
using System;
using System.IO;

namespace Aliyun.OSS
{
    public class ObjectMetadata
    {
        public string ContentType { get; set; }
    }

    public class OssClient
    {
        private readonly string _root;

        public OssClient(string endpoint, string accessKeyId, string accessKeySecret)
        {
            _root = Environment.GetEnvironmentVariable("OSS_LOCAL_ROOT") ?? Path.Combine(Path.GetTempPath(), "oss");
        }

        public void PutObject(string bucketName, string key, Stream content, ObjectMetadata metadata)
        {
            var path = Path.Combine(_root, bucketName, key);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (var file = File.Create(path))
            {
                content.CopyTo(file);
            }
        }
    }
}
