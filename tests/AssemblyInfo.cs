using Xunit;

// The tests share the process's working folder and the program's windows, so they run one at a
// time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
