using Xunit;

// The forms share one message loop and the Rcd settings folder: run the tests one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
