using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
using MaterialsRegistry;
using Xunit;
using Library = ReadOnlineDatabase.ReadOnlineDatabase;

namespace ReadOnlineDatabase.Tests
{
    // ReadDatabase reads its URL from the environment, which is global: these tests stay in one class.
    public class RegistryJobsTests : IDisposable
    {
        private const string Database = "[{\"name\": \"Door 900x2100\", \"category\": \"Doors\", \"id\": \"D-001\"}]";
        private readonly string data = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private readonly string address;
        private readonly Registry registry;

        public RegistryJobsTests()
        {
            Directory.CreateDirectory(data);
            File.WriteAllText(Path.Combine(data, "database.json"), Database);
            using (var image = new Bitmap(5, 3))
                image.Save(Path.Combine(data, "component.png"), System.Drawing.Imaging.ImageFormat.Png);

            // Port 0 lets the system pick a free loopback port, which is read back and released so
            // the registry can listen on it.
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();

            address = "http://127.0.0.1:" + port + "/";
            registry = new Registry(port, data);
            registry.Start();
        }

        public void Dispose()
        {
            registry.Stop();
            Environment.SetEnvironmentVariable("MATERIALS_REGISTRY_URL", null);
            Directory.Delete(data, true);
        }

        [Fact]
        public void ReadDatabase_returns_what_the_registry_served()
        {
            Environment.SetEnvironmentVariable("MATERIALS_REGISTRY_URL", address + ".json");

            Assert.Equal(Database, Library.ReadDatabase());
        }

        [Fact]
        public void ReadDatabase_throws_on_an_error_status()
        {
            Environment.SetEnvironmentVariable("MATERIALS_REGISTRY_URL", address + "missing.json");

            Assert.Contains("404", Assert.Throws<WebException>(() => Library.ReadDatabase()).Message);
        }

        [Fact]
        public void UI_StreamImage_loads_the_served_image()
        {
            var bitmap = (Bitmap)Library.UI_StreamImage(address + "component.png");

            Assert.Equal(new Size(5, 3), bitmap.Size);
        }
    }
}
