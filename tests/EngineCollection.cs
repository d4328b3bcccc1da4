using Xunit;

// Tests that touch the engine stand-in's global state (objects, frames, logs) run one at a time.
[CollectionDefinition("Engine", DisableParallelization = true)]
public class EngineCollection { }
