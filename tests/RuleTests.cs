using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class RuleTests
{
    [Fact]
    public void GroundSlideMovesLeftBySpeedOverOneAndAHalfAndReturnsToItsStartAtItsGap()
    {
        Engine.Start(Path.Combine(Path.GetTempPath(), "ground-slide"), typeof(References).Assembly);
        new GameObject("references").AddComponent<References>().defaultSpeeds = new List<float> { 0, 0, 0, 3 };
        GroundSlide ground = new GameObject("ground").AddComponent<GroundSlide>();
        ground.transform.localPosition = new Vector3(1, -4, 0);
        Engine.Load();
        for (int i = 0; i < 60; i++) Engine.Frame();
        Assert.Equal(-1, ground.transform.localPosition.x, 3);
        for (int i = 0; i < 65; i++) Engine.Frame();
        Assert.Equal(1, ground.transform.localPosition.x, 3);
        Assert.Equal(-4, ground.transform.localPosition.y, 3);
    }
}
