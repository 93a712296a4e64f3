using Xunit;

// The services are shared instances and the event service keeps subscriptions.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
