using Xunit;

// The program's models and dialogs are static and live on one UI thread.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
