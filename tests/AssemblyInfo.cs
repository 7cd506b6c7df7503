using Xunit;

// WinForms dialogs and the static modules are shared by the tests: run them one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
