/// <summary>
/// A child of a model that is switched at a frame: its type (Constant.HIDE_AND_SHOW or
/// Constant.SHOW_AND_HIDE), its name and the frame.
/// </summary>
public class ModelAdditionalInfo
{
    private string modelType;
    private string childModelId;
    private int frameNumber;

    public ModelAdditionalInfo(string modelType, string childModelId, int frameNumber)
    {
        this.modelType = modelType;
        this.childModelId = childModelId;
        this.frameNumber = frameNumber;
    }

    public string GetModelType()
    {
        return modelType;
    }

    public string GetChildModelId()
    {
        return childModelId;
    }

    public int GetFrameNumber()
    {
        return frameNumber;
    }
}
