using Xunit;

// The tests share the process: forms, Mono's registry path and the services' static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
