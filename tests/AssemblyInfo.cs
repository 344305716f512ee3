// WinForms under Mono needs its tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
