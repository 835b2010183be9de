// The tests drive WinForms boxes and windows, which want one thread at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
