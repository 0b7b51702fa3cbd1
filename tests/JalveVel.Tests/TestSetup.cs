using Xunit;

// The program keeps its folders (PathResolver) and licence in static state, so test classes run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
