using Xunit;

// The tests share the process: forms, Mono's registry path and the services' static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// A modal dialog that no test answers, or an exception in a UI callback, fails the test (DialogGuard.cs).
[assembly: EnterpriseApplications.Tests.DialogGuard]
