using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Bratenix.Chaos.WebServices.Service.Api.Model.Component;
using Bratenix.Chaos.WebServices.Service.Api.Model.Security;
using ChaosService;
using Chaosfunc.Tests.Client;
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
        private readonly ChaosServiceFixture _service = new ChaosServiceFixture();

        public AddInFixture()
        {
            var dir = Path.GetDirectoryName(typeof(AddInFixture).Assembly.Location);
            var prefs = Path.Combine(Path.GetTempPath(), "chaosfunc-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(prefs);
            Environment.SetEnvironmentVariable("CHAOS_SERVER", Server.Address);
            Environment.SetEnvironmentVariable("CHAOS_EVENTHOOK", "true");
            Environment.SetEnvironmentVariable("MS_DGNLIBLIST", Path.Combine(dir, "ChaosFunc_settings.dgnlib"));
            Environment.SetEnvironmentVariable("_USTN_HOMEPREFS", prefs + Path.DirectorySeparatorChar);
            Host = Host.Start(Path.Combine(dir, "Chaosfunc.dll"), TextWriter.Synchronized(_output));
        }

        public Server Server => _service.Server;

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

        /// <summary>Waits up to 15 s until the condition, tested on the UI thread, holds.</summary>
        public void Until(Func<bool> condition)
        {
            var until = DateTime.Now.AddSeconds(15);
            while (!Host.Invoke(condition))
            {
                if (DateTime.Now > until)
                    throw new TimeoutException();
                Thread.Sleep(50);
            }
        }

        /// <summary>Waits until a form of type T (with the title, when given) is open and returns it.</summary>
        public T WaitForForm<T>(string title = null) where T : Form
        {
            T form = null;
            Until(() => (form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && (title == null || f.Text == title))) != null);
            return form;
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

        /// <summary>A control's text, read on the UI thread.</summary>
        public string Text(Form form, string name) => Host.Invoke(() => Control<Control>(form, name).Text);

        /// <summary>Checks or clears a check box on the UI thread.</summary>
        public void Set(Form form, string checkBox, bool value) => Host.Invoke(() => Control<CheckBox>(form, checkBox).Checked = value);

        /// <summary>Selects the item of a combo box whose text starts with the given text.</summary>
        public void Select(Form form, string comboBox, string text) => Host.Invoke(() =>
        {
            var box = Control<ComboBox>(form, comboBox);
            box.SelectedIndex = box.Items.Cast<object>().Select(i => i.ToString()).ToList().FindIndex(i => i.StartsWith(text));
        });

        public void Close(Form form) => Host.Invoke(() => form.Close());

        /// <summary>The host's data-point key-in.</summary>
        public static string Xy(double x, double y) => FormattableString.Invariant($"XY={x},{y}");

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
        public ChaosClient Registry => _service.Chaos;

        /// <summary>The component of object 1 as the registry has it now, or null.</summary>
        public IComponent Find(int componentId) =>
            Task.Run(() => Registry.Component.Components.GetAsync(Permission.Read, objectId: 1, componentId: componentId)).GetAwaiter().GetResult().SingleOrDefault();

        /// <summary>Waits for a message box, answers it and returns its caption.</summary>
        public string AnswerMessageBox(DialogResult answer)
        {
            Form box = null;
            Until(() => (box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().FullName.StartsWith("System.Windows.Forms.MessageBox"))) != null);
            return Host.Invoke(() =>
            {
                box.DialogResult = answer;
                return box.Text;
            });
        }

        public void Dispose()
        {
            _service.Dispose();
        }
    }

    [CollectionDefinition("AddIn")]
    public class AddInCollection : ICollectionFixture<AddInFixture>
    {
    }
}
