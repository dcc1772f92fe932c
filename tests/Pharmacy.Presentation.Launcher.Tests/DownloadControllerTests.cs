using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using Pharmacy.Presentation.Launcher.Controller;
using Xunit;

namespace Pharmacy.Presentation.Launcher.Tests
{
    /// <summary>
    /// The update's download of the missing content: each file is fetched from the Content/ folder
    /// of DirectoryDownload (App.config), as a zip when compressed, and reported through the callback.
    /// </summary>
    public class DownloadControllerTests : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly List<string> _requested = new List<string>();

        public DownloadControllerTests()
        {
            _listener.Prefixes.Add("http://127.0.0.1:18025/Pharmacy/Download/");
            _listener.Start();
            Task.Run(() => Serve());
        }

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = _listener.GetContext();
                }
                catch (HttpListenerException)
                {
                    return;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }

                var path = context.Request.Url.AbsolutePath;
                lock (_requested)
                {
                    _requested.Add(path);
                }
                // Every file but the missing ones holds its own path.
                context.Response.StatusCode = path.Contains("missing") ? 404 : 200;
                var body = Encoding.UTF8.GetBytes(path);
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        private static Task<Tuple<string, Exception>> Download(string contentFile, bool useCompression)
        {
            var done = new TaskCompletionSource<Tuple<string, Exception>>();
            new DownloadController().DownloadClientContent(new List<string> { contentFile }, (filePath, error) => done.TrySetResult(Tuple.Create(filePath, error)), useCompression);
            return done.Task;
        }

        [Fact]
        public async Task DownloadClientContent_FetchesEachFileFromTheContentFolder()
        {
            var name = Guid.NewGuid().ToString("N");

            var manifest = await Download(name + ".xml", false);
            var zipped = await Download(name + ".dll", true);

            Assert.Null(manifest.Item2);
            Assert.Equal(Path.Combine(Path.GetTempPath(), name + ".xml"), manifest.Item1);
            Assert.Equal("/Pharmacy/Download/Content/" + name + ".xml", File.ReadAllText(manifest.Item1));
            // Compressed content is fetched and saved as its zip.
            Assert.Null(zipped.Item2);
            Assert.Equal(Path.Combine(Path.GetTempPath(), name + ".zip"), zipped.Item1);
            Assert.Contains("/Pharmacy/Download/Content/" + name + ".zip", _requested);
            File.Delete(manifest.Item1);
            File.Delete(zipped.Item1);
        }

        [Fact]
        public async Task DownloadClientContent_ReportsAMissingFileAsAnError()
        {
            var name = "missing-" + Guid.NewGuid().ToString("N") + ".xml";

            var result = await Download(name, false);

            Assert.IsType<WebException>(result.Item2);
            File.Delete(Path.Combine(Path.GetTempPath(), name));
        }

        public void Dispose()
        {
            _listener.Close();
        }
    }
}
