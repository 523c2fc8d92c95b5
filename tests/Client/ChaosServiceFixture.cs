using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Bratenix.Chaos.WebServices.Service.Api.Authentication;
using Bratenix.Chaos.WebServices.Service.Api.Model.Component;
using Bratenix.Chaos.WebServices.Service.Api.Model.Security;
using ChaosService;
using Xunit;
using ChaosClient = Bratenix.Chaos.WebServices.Service.Api.Chaos;

namespace Chaosfunc.Tests.Client
{
    /// <summary>
    /// The ChaosService stand-in, started once in the test process on a free loopback port, and a
    /// client logged in as "anna" (write on object 1, read on object 2).
    /// </summary>
    public sealed class ChaosServiceFixture : IDisposable
    {
        private readonly Lazy<ChaosClient> _chaos;

        public ChaosServiceFixture()
        {
            Server = Server.Start(FreePort(), Path.Combine(Path.GetDirectoryName(typeof(Server).Assembly.Location), "data.json"));
            _chaos = new Lazy<ChaosClient>(() => Connect().GetAwaiter().GetResult());
        }

        /// <summary>A loopback port that nothing listens on.</summary>
        public static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        public Server Server { get; }

        public ChaosClient Chaos => _chaos.Value;

        /// <summary>A new client with its own login, initialised as a caller does it.</summary>
        public async Task<ChaosClient> Connect(string user = "anna", string password = "anna123", int attempts = 5, int clientId = -1)
        {
            var chaos = new ChaosClient(Server.Address, new DirectCredentialProvider(user, password), attempts, clientId, "CFM 1.0.0");
            await chaos.InitAsync();
            return chaos;
        }

        /// <summary>
        /// Runs a test body off xunit's synchronization context: the client blocks on tasks inside
        /// (token fetch, Save, Delete), as it does on a caller's worker thread.
        /// </summary>
        public static Task Run(Func<Task> body) => Task.Run(body);

        /// <summary>Looks up the register models that the model overloads take.</summary>
        public async Task<Register> Lookup(string area, string location, string mainSystem, string subSystem, string ktype)
        {
            var component = Chaos.Component;
            var obj = (await component.Objects.GetAsync(Permission.Read, "AB", "123", null)).Single();
            var loc = (await component.Locations.GetAsync(obj, area, location)).Single();
            var sub = (await component.Systems.GetAsync(obj, true, mainSystem)).Single().SubSystems.Single(s => s.SubSystem == subSystem);
            var type = (await component.Types.GetAsync(obj, sub, ktype)).Single().Types.Single();
            return new Register { Object = obj, Location = loc, SubSystem = sub, Type = type };
        }

        public void Dispose() => Server.Stop();
    }

    public class Register
    {
        public IComponentObject Object;
        public IComponentLocation Location;
        public IComponentSubSystem SubSystem;
        public IComponentType Type;
    }

    [CollectionDefinition("ChaosService")]
    public class ChaosServiceCollection : ICollectionFixture<ChaosServiceFixture>
    {
    }
}
