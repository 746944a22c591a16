using System;

namespace SplitTesting
{
    /// <summary>
    /// Marks code that goes once the given split test ends.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ShouldBeRemovedWithExperimentAttribute : Attribute
    {
        public ShouldBeRemovedWithExperimentAttribute(Type experiment)
        {
            Experiment = experiment;
        }

        public Type Experiment { get; }
    }
}
