// Stand-in for the LeanTween tweening library: scale() brings the object to its target scale at
// once, and the returned descriptor takes the ease setting.
using UnityEngine;

public class LTDescr
{
    public LTDescr setEaseLinear() { return this; }
}

public class LeanTween
{
    public static LTDescr scale(GameObject gameObject, Vector3 to, float time)
    {
        gameObject.transform.localScale = to;
        return new LTDescr();
    }
}
