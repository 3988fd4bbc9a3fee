[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tests;

using System;
using System.IO;
using UnityEngine;
using Xunit;

public class AssertTests {
    [Fact]
    public void FailedAssertionLogsAndPausesTheEditor() {
        Engine.Clear();
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        global::Assert.Test(true, "holds");
        Assert.Equal("", output.ToString());
        global::Assert.Test(false, "no target");
        Assert.Contains("Assertion failed: no target", output.ToString());
        Engine.Frame();
        Assert.Equal(0, Time.time);
    }
}
