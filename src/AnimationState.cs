/// <summary>
/// Three states an animation can be in: done, playing or paused.
/// </summary>
public enum AnimationState
{
    ANIMATION_DONE,
    ANIMATION_IN_PROGRESS,
    ANIMATION_PAUSED
}
