using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

internal static class Frames
{
    public static Touch Touch(int fingerId, TouchPhase phase, float x, float y, float dx = 0)
    {
        return new Touch { fingerId = fingerId, phase = phase, position = new Vector2(x, y), deltaPosition = new Vector2(dx, 0) };
    }

    public static void Near(float x, float y, float z, Vector3 actual)
    {
        Assert.Equal(x, actual.x, 3);
        Assert.Equal(y, actual.y, 3);
        Assert.Equal(z, actual.z, 3);
    }
}
