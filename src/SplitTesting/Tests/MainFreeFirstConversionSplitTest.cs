/*
 * Two-group split test; a user is rolled into Disabled or Enabled.
 */
namespace SplitTesting.Tests
{
    public class MainFreeFirstConversionSplitTest : SplitTest<MainFreeFirstConversionSplitTest.Groups>
    {
        public enum Groups
        {
            Disabled,
            Enabled
        }
    }
}
