using Xunit;

// The host stand-in keeps one active document and the document watcher is static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
