/*
 * Runs the built example host as its own dotnet process for each test, writes the given lines to
 * its standard input and splits what it prints into one entry per line. Each process starts with a
 * fresh static scene, so no test sees another's plants or camera. Output entry i matches input
 * line i, except that a line that throws adds an "error:" entry just before that line's frame
 * entry.
 */
using System;
using System.Diagnostics;
using Xunit;

// Each test runs the built example as the host would, a fresh scene each run, and reads what it
// prints after each line.
public class ExampleTests
{
    /// <summary>
    /// Reset lies 10 from the origin (4.23² + 9.06² ≈ 100) and pitched 25°, since 4.23 / 9.06 ≈ tan
    /// 25°; Unmoved is the host's starting camera at (0, 0, -10).
    /// </summary>
    private const string Reset = "camera: (0.00, 4.23, -9.06) facing (25, 0, 0)";
    private const string Unmoved = "camera: (0.00, 0.00, -10.00) facing (0, 0, 0)";

    private static string[] Run(params string[] lines)
    {
        // Example.dll is resolved against the test's output folder, so the built example must be
        // copied beside the test assembly.
        ProcessStartInfo start = new ProcessStartInfo("dotnet", "Example.dll")
        {
            WorkingDirectory = AppContext.BaseDirectory,
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
        };
        using Process process = Process.Start(start);
        process.StandardInput.Write(string.Join("\n", lines) + "\n");
        // Closing input makes the host's ReadLine return null, which ends its loop and lets the
        // process exit.
        process.StandardInput.Close();
        // Reading all output before WaitForExit keeps a full output pipe from blocking the host
        // while the test waits.
        string output = process.StandardOutput.ReadToEnd();
        process.WaitForExit();
        return output.Split('\n', StringSplitOptions.RemoveEmptyEntries);
    }

    [Fact]
    public void PlantInitShowsTheStageAndResetsTheCamera()
    {
        Assert.Equal(new[] { "model: Plant1 stage 3; " + Reset, "model: Plant3 stage 2; " + Reset },
            Run("ListenManager PlantInit 13", "ListenManager PlantInit 32"));
    }

    [Fact]
    public void GrowUpSwapsInTheNextStageUpToFourAndWaitsForAPlant()
    {
        Assert.Equal(new[]
        {
            "model: none; " + Unmoved,
            "model: Plant1 stage 3; " + Reset,
            "model: Plant1 stage 4; " + Reset,
            "model: Plant1 stage 4; " + Reset,
        }, Run("ListenManager GrowUp", "ListenManager PlantInit 13", "ListenManager GrowUp", "ListenManager GrowUp"));
    }

    [Fact]
    public void OneFingerOrbitsOnlyAroundAPlant()
    {
        string[] output = Run("touch Began 100 100 0 0", "touch Moved 150 100 50 0", "ListenManager PlantInit 13",
            "touch Began 100 100 0 0", "touch Moved 150 100 50 0", "touch Moved 200 100 50 0",
            "ListenManager GrowUp", "touch Moved 250 100 50 0");
        Assert.Equal("model: none; " + Unmoved, output[1]);
        // Each frame counts the finger's movement up to the frame before, so only the second Moved turns.
        Assert.Equal("model: Plant1 stage 3; " + Reset, output[4]);
        Assert.Equal("model: Plant1 stage 3; camera: (2.35, 4.23, -8.75) facing (25, -15, 0)", output[5]);
        // The camera follows the grown model, not the old one that is destroyed at the frame's end.
        Assert.Equal("model: Plant1 stage 4; camera: (2.35, 4.23, -8.75) facing (25, -15, 0)", output[7]);
    }

    [Fact]
    public void TwoFingersZoomWithinTenToTwenty()
    {
        string[] output = Run("ListenManager PlantInit 13",
            "touch Began 0 100 0 0 Began 400 100 0 0",
            "touch Moved 50 100 50 0 Moved 350 100 -50 0",
            "touch Moved 100 100 50 0 Moved 300 100 -50 0",
            "touch Moved 150 100 50 0 Moved 250 100 -50 0",
            "touch Moved 0 100 -150 0 Moved 400 100 150 0",
            "touch Moved 0 100 0 0 Moved 400 100 0 0");
        // Pinched in: out to 18, then held at 20; spread apart: in, held at 10.
        Assert.Equal("model: Plant1 stage 3; camera: (0.00, 7.61, -16.31) facing (25, 0, 0)", output[3]);
        // 8.45² + 18.13² ≈ 400, so the camera sits 20 away, the far limit; output[3] at 7.61 and
        // 16.31 is 18 away.
        Assert.Equal("model: Plant1 stage 3; camera: (0.00, 8.45, -18.13) facing (25, 0, 0)", output[4]);
        Assert.Equal("model: Plant1 stage 3; " + Reset, output[6]);
    }

    [Fact]
    public void SetGrownReachesGrowing()
    {
        // A non-numeric argument gives an error entry, then the frame line still prints with
        // nothing changed.
        Assert.Equal(new[]
        {
            "model: none; " + Unmoved,
            "error: The input string 'x' was not in a correct format.",
            "model: none; " + Unmoved,
        }, Run("ListenManager SetGrown 40", "ListenManager SetGrown x"));
    }

    [Fact]
    public void ACodeTooShortPrintsAnErrorAndTheProgramGoesOn()
    {
        // A one-digit code throws, yet the next line is still read and handled normally.
        Assert.Equal(new[]
        {
            "error: Index was outside the bounds of the array.",
            "model: none; " + Unmoved,
            "model: Plant1 stage 3; " + Reset,
        }, Run("ListenManager PlantInit 1", "ListenManager PlantInit 13"));
    }
}
