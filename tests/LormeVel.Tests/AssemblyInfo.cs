// The forms share one Windows Forms driver under Mono, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
