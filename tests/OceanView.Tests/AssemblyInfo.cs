// Tests share the program's data folder (LastLoaded.xml, workspaces) and the serial stand-ins, so they run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
