/*
 * These tests call the non-public static CCCreator.VBTester.RegexMath through reflection, with the
 * VBTester assembly loaded by name. They check its boolean result together with its two out
 * values: the snippet's returned value and any error text.
 */
using System.Reflection;
using Xunit;

namespace CCCreator.Tests
{
    /// <summary>VBTester.RegexMath, compiling through stubs/vbnc.</summary>
    public class VBTesterTests
    {
        private static bool RegexMath(string source, out string result, out string error)
        {
            MethodInfo method = Assembly.Load("VBTester").GetType("CCCreator.VBTester").GetMethod("RegexMath", BindingFlags.Static | BindingFlags.NonPublic);
            // Invoke writes out parameters back into the argument array, so slots 1 and 2 are read
            // after the call. The fourth argument names the language.
            var arguments = new object[] { source, null, null, "Visual Basic" };
            bool ok = (bool)method.Invoke(null, arguments);
            result = (string)arguments[1];
            error = (string)arguments[2];
            return ok;
        }

        [Fact]
        public void ASnippetThatReturnsGivesItsValue()
        {
            string result, error;
            Assert.True(RegexMath("Dim test as boolean\n\rtest = 3 < 5\n\rReturn test\n\r", out result, out error));
            Assert.Equal("True", result);
            Assert.Equal("", error);
        }

        [Fact]
        public void ACompileErrorGivesItsCountAndLineInTheGeneratedSource()
        {
            string result, error;
            Assert.False(RegexMath("Dim x As Integer = 1\r\nReturn undefinedName", out result, out error));
            Assert.StartsWith("1 Errors:\r\nLine: 16 - ", error);
        }

        [Fact]
        public void ASnippetThatThrowsGivesAnErrorAndFalse()
        {
            string result, error;
            Assert.False(RegexMath("Throw New System.InvalidOperationException(\"boom\")", out result, out error));
            Assert.NotEmpty(error);
            // A snippet that throws gives false and a non-empty error, and leaves the result empty
            // rather than null.
            Assert.Equal("", result);
        }
    }
}
