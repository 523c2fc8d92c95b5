using Xunit;

namespace Chaosfunc.Tests.AddIn
{
    [Collection("AddIn")]
    public class AddInJobTests
    {
        private readonly AddInFixture _addIn;

        public AddInJobTests(AddInFixture addIn)
        {
            _addIn = addIn;
        }

        [Fact]
        public void Login_WithTheRightPassword_LogsIn()
        {
            var output = _addIn.Login();
            Assert.Contains("Inloggad i Chaos", output);
        }
    }
}
