using Xunit;

// The XML-file services read their files relative to the working directory, which the balance
// tests point at a folder of their own: the tests of this assembly run one after the other.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
