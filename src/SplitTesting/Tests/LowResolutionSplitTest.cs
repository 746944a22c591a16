/*
 * Another two-group split test whose users roll into Disabled or Enabled.
 */
namespace SplitTesting.Tests
{
    public class LowResolutionSplitTest : SplitTest<LowResolutionSplitTest.Groups>
    {
        public enum Groups
        {
            Disabled,
            Enabled
        }
    }
}
