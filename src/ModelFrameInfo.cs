using System;

/// <summary>
/// A model's frame rate and animation length in seconds.
/// </summary>
public class ModelFrameInfo
{
    private int frameRate;
    private double animationLength;

    public ModelFrameInfo(int frameRate, double animationLength)
    {
        this.frameRate = frameRate;
        this.animationLength = animationLength;
    }

    public int GetFrameRate()
    {
        return frameRate;
    }

    public double GetAnimationLength()
    {
        return animationLength;
    }

    /// <summary>
    /// Rate × length, rounded. For example, 24 × 11.208 gives 269.
    /// </summary>
    public int GetFrameCount()
    {
        return (int)Math.Round(frameRate * animationLength);
    }
}
