namespace SplitTesting
{
    /// <summary>
    /// A user is in no group until the program adds the test and rolls the user into one.
    /// </summary>
    public abstract class SplitTest<TGroups> where TGroups : struct
    {
        private TGroups? _rolledGroup;

        public bool AddedAndRolledWith(TGroups group)
        {
            return _rolledGroup.HasValue && _rolledGroup.Value.Equals(group);
        }

        public void AddAndRollWith(TGroups group)
        {
            _rolledGroup = group;
        }
    }
}
