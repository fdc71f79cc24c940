using Xunit;

// The tests share the process-wide terminal settings (Config) and the service container, which is
// published before its mappings are loaded; they run one after the other.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
