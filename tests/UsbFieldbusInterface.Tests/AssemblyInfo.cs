using Xunit;

// Config770's Form1 and the stand-in's simulated server are shared by every test.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
