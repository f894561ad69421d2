// The host stand-in keeps its log, dialog answer, sign-in and registrations in static state: tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
