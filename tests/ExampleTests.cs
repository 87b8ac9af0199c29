/*
 * Runs the Example entry point on a reset engine, capturing console output, and checks it for
 * score 3, a shots count starting 1 to 9, and active scene 1.
 */
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

public class ExampleTests
{
    [Fact]
    public void ExamplePlaysToTheEndOfItsLevel()
    {
        Engine.Reset();
        var output = new StringWriter();
        System.Console.SetOut(output);
        Assembly.Load("Example").EntryPoint.Invoke(null, null);
        Assert.Contains("score: 3", output.ToString());
        Assert.Matches("shots fired: [1-9]", output.ToString());
        Assert.Contains("active scene: 1", output.ToString());
    }
}
