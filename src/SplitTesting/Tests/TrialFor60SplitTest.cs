/*
 * Two-group split test; OfferTests shows Enabled switching mega pack offers to V58 products.
 */
namespace SplitTesting.Tests
{
    public class TrialFor60SplitTest : SplitTest<TrialFor60SplitTest.Groups>
    {
        public enum Groups
        {
            Disabled,
            Enabled
        }
    }
}
