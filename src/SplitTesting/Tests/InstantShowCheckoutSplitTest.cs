/*
 * A two-group split test: users roll into Disabled or Enabled.
 */
namespace SplitTesting.Tests
{
    public class InstantShowCheckoutSplitTest : SplitTest<InstantShowCheckoutSplitTest.Groups>
    {
        public enum Groups
        {
            Disabled,
            Enabled
        }
    }
}
