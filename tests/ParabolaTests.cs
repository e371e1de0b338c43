/*
 * Runs the scene named Parabola and checks positions after set waits. In it, Owoc moves along an
 * arc toward a target, and Kula is launched by the Space key through Cel2. The first test captures
 * Console output across one second of play and expects 50 printed heights, the last equal to
 * Owoc's final height of 3.84.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class ParabolaTests : Play
{
    [Fact]
    public void ObjectMovesAlongTheArcToItsTargetAndPrintsItsHeight()
    {
        var printed = new StringWriter();
        TextWriter console = Console.Out;
        // Output is redirected only across the start and the 1 s wait, then restored before
        // anything is read.
        Console.SetOut(printed);
        Host.Start("Parabola");
        Do("wait 1");
        Console.SetOut(console);
        Vector3 position = GameObject.Find("Owoc").transform.position;
        Assert.Equal(2f, position.z, 3);
        Assert.Equal(3.84f, position.y, 3);
        string[] heights = printed.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries);
        Assert.Equal(50, heights.Length);
        Assert.Equal(3.84f, float.Parse(heights[49]), 3);
    }

    [Fact]
    public void ArcPeaksAtMaxWysokoscMidwayWhenBothEndsLieOnOneSide()
    {
        Host.Start("Parabola");
        // Cel is moved to z 2 before any frame runs. Half a second in, Owoc is expected at z 6 and
        // height 4, the peak.
        GameObject.Find("Cel").transform.position = new Vector3(0f, 0f, 2f);
        Do("wait 0.5");
        Vector3 position = GameObject.Find("Owoc").transform.position;
        Assert.Equal(6f, position.z, 3);
        Assert.Equal(4f, position.y, 3);
    }

    [Fact]
    public void SpaceLaunchesTheBallOnAnArcThroughItsTarget()
    {
        Host.Start("Parabola");
        Transform ball = GameObject.Find("Kula").transform, target = GameObject.Find("Cel2").transform;
        Do("wait 0.5");
        Assert.Equal(new Vector3(0f, 0f, -6f), ball.position);
        Do("key Space");
        // The ball is tracked over 100 waits of 0.02 s, 2 s in all. Passing within 0.2 of Cel2 and
        // rising above 2.5 is what the test takes as the arc.
        float nearest = float.MaxValue, highest = 0f;
        for (int frame = 0; frame < 100; frame++)
        {
            Do("wait 0.02");
            nearest = Math.Min(nearest, (ball.position - target.position).magnitude);
            highest = Math.Max(highest, ball.position.y);
        }
        Assert.True(nearest < 0.2f);
        Assert.True(highest > 2.5f);
    }
}
