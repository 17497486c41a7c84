/*
 * Runs Main on four frames of input at 1280×800 and looks for expected pieces of what it prints.
 */
using System;
using System.IO;
using Xunit;

public class ExampleTests
{
    [Fact]
    public void TheStartSendsEachFrameToTheScripts()
    {
        TextReader input = Console.In;
        TextWriter output = Console.Out;
        StringWriter printed = new StringWriter();
        // Tilt with the brake touched and let go, a frame past 3 s, then a drag on an empty part.
        Console.SetIn(new StringReader("0.02 0.25 0:Began:1150:80:0:0\n0.02 0 0:Ended:1150:80:0:0\n3 0\n0.02 0 1:Moved:700:500:10:0\n"));
        Console.SetOut(printed);
        // Console's reader and writer are process-wide, so they are put back even if Main throws.
        try
        {
            Program.Main(new[] { "1280", "800" });
        }
        finally
        {
            Console.SetIn(input);
            Console.SetOut(output);
        }
        string text = printed.ToString();
        Assert.Contains("board 2 (7.39, -3.369, -2)", text);
        Assert.Contains("control brake x=1113.6 y=24 width=133.333 height=133.333", text);
        Assert.Contains("t=0.02 moveCar=0 handbrake=True steerangle=0.5 controle_active=True wheel=0", text);
        // The third line adds 3 s to 0.04, so the wait begun at time 0 is over and moveCar is 1
        // again.
        Assert.Contains("t=3.04 moveCar=1", text);
        Assert.Contains("camera=(-7.66, 1.25, -6.428) texture=frame0", text);
    }
}
