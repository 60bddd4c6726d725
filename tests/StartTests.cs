/*
 * Starts a second copy of the program as a child process while this process's copy already holds
 * the listening port. From its output, the test checks that the second copy fails to listen, yet
 * starts and stops and exits with 0. A second test checks the conversion from resistance to
 * temperature at three points.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

public unsafe class StartTests
{
    [Fact]
    public void ASecondStartCannotListenOnTheTakenPortYetStartsAndStops()
    {
        // The port the running document holds, already in use by this process.
        var port = Running.At(Running.Doc, 10712); // the first start listens on it
        var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "SeasXbt.dll")) { RedirectStandardInput = true, RedirectStandardOutput = true };
        using var second = Process.Start(start);
        // Input is closed at once so the child gets none, and all output is read before waiting,
        // so a full pipe cannot hold the child up.
        second.StandardInput.Close();
        var output = second.StandardOutput.ReadToEnd();
        Assert.True(second.WaitForExit(30000));
        Assert.Equal(0, second.ExitCode);
        Assert.Contains($"could not listen on 127.0.0.1:{port}", output);
        Assert.DoesNotContain("started socket server", output);
        Assert.Contains("stopped thread CReadNmeaSerialPortThread", output);
        Assert.EndsWith("stopped CXbtDataRecorderApp: recorder view and its five data providers" + Environment.NewLine, output);
    }

    [Fact]
    public void ThermistorResistanceBecomesDegreesAndIsClampedBelow3200Ohm()
    {
        double r = 10000, low = 1000, floor = 3200;
        // 10000 ohm gives about 9.894 degrees and 3200 ohm about 35.497. 1000 ohm, below the
        // floor, gives exactly the 3200 result.
        Assert.Equal(9.894409, Module1.ResistanceToTemperature(&r), 5);
        Assert.Equal(35.497050, Module1.ResistanceToTemperature(&floor), 5);
        Assert.Equal(Module1.ResistanceToTemperature(&floor), Module1.ResistanceToTemperature(&low));
    }
}
