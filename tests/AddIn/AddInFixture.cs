using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Bratenix.Chaos.WebServices.Service.Api.Authentication;
using ChaosService;
using MicroStationStandIn;
using Xunit;
using ChaosClient = Bratenix.Chaos.WebServices.Service.Api.Chaos;

namespace Chaosfunc.Tests.AddIn
{
    /// <summary>
    /// The add-in as MicroStation runs it: the ChaosService stand-in on a free loopback port, then
    /// the MicroStation stand-in with CHAOS_SERVER pointing at it, the add-in loaded and run.
    /// Key-ins go through the host's own dispatch; everything the host writes is kept in Output.
    /// </summary>
    public sealed class AddInFixture : IDisposable
    {
        private readonly StringWriter _output = new StringWriter();
        private readonly Lazy<ChaosClient> _registry;

        public AddInFixture()
        {
            var dir = Path.GetDirectoryName(typeof(AddInFixture).Assembly.Location);
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Server = Server.Start(port, Path.Combine(dir, "data.json"));
            var prefs = Path.Combine(Path.GetTempPath(), "chaosfunc-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(prefs);
            Environment.SetEnvironmentVariable("CHAOS_SERVER", Server.Address);
            Environment.SetEnvironmentVariable("CHAOS_EVENTHOOK", "true");
            Environment.SetEnvironmentVariable("MS_DGNLIBLIST", Path.Combine(dir, "ChaosFunc_settings.dgnlib"));
            Environment.SetEnvironmentVariable("_USTN_HOMEPREFS", prefs + Path.DirectorySeparatorChar);
            Host = Host.Start(Path.Combine(dir, "Chaosfunc.dll"), TextWriter.Synchronized(_output));
            _registry = new Lazy<ChaosClient>(() =>
            {
                var client = new ChaosClient(Server.Address, new DirectCredentialProvider("anna", "anna123"));
                Task.Run(() => client.InitAsync()).GetAwaiter().GetResult();
                return client;
            });
        }

        public Server Server { get; }

        public Host Host { get; }

        /// <summary>All that the host has written so far.</summary>
        public string Output
        {
            get { lock (_output) return _output.ToString(); }
        }

        /// <summary>Runs key-ins and returns what the host wrote meanwhile.</summary>
        public string Keyin(params string[] keyins)
        {
            int mark = Output.Length;
            foreach (var keyin in keyins) Host.Keyin(keyin);
            return Output.Substring(mark);
        }

        /// <summary>Waits until a form of type T is open and returns it.</summary>
        public T WaitForForm<T>(int timeoutMs = 15000) where T : Form
        {
            var until = DateTime.Now.AddMilliseconds(timeoutMs);
            while (DateTime.Now < until)
            {
                var form = Host.Invoke(() => Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible));
                if (form != null) return form;
                Thread.Sleep(50);
            }
            throw new TimeoutException(typeof(T).Name + " did not open");
        }

        /// <summary>The control of the given name on a form, searched through all its children.</summary>
        public static T Control<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        /// <summary>Sets a text box on the UI thread.</summary>
        public void SetText(Form form, string name, string text)
        {
            Host.Invoke(() => Control<Control>(form, name).Text = text);
        }

        /// <summary>Clicks a button on the UI thread.</summary>
        public void Click(Form form, string name)
        {
            Host.Invoke(() => Control<Button>(form, name).PerformClick());
        }

        /// <summary>
        /// CHAOSFUNC LOGIN through the login dialog, as a user does it. Returns the host output of
        /// the whole key-in once the dialog has closed.
        /// </summary>
        public string Login(string user = "anna", string password = "anna123")
        {
            int mark = Output.Length;
            var keyin = Host.KeyinAsync("CHAOSFUNC LOGIN");
            var form = WaitForForm<LoginForm>();
            SetText(form, "TextBox_User", user);
            SetText(form, "TextBox_Password", password);
            Click(form, "Button_Login");
            if (!keyin.Wait(15000)) throw new TimeoutException("login dialog stays open");
            return Output.Substring(mark);
        }

        /// <summary>A client of the stand-in service, logged in as anna, to check the registry.</summary>
        public ChaosClient Registry => _registry.Value;

        /// <summary>Waits for a message box, answers it and returns its caption.</summary>
        public string AnswerMessageBox(DialogResult answer)
        {
            var until = DateTime.Now.AddSeconds(15);
            while (DateTime.Now < until)
            {
                var caption = Host.Invoke(() =>
                {
                    var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().FullName.StartsWith("System.Windows.Forms.MessageBox"));
                    if (box == null)
                        return null;
                    box.DialogResult = answer;
                    return box.Text;
                });
                if (caption != null)
                    return caption;
                Thread.Sleep(50);
            }
            throw new TimeoutException("no message box");
        }

        public void Dispose()
        {
            Server.Stop();
        }
    }

    [CollectionDefinition("AddIn")]
    public class AddInCollection : ICollectionFixture<AddInFixture>
    {
    }
}
