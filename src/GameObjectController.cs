/*
 * Loads a 3D model prefab from Resources by id, sets up its animator and UI, and drives
 * frame-based playback in which some child parts appear or disappear at set frames.
 * LoadModelFromResource builds the state from Constant. It registers children to hide until a
 * frame in temporaryHiddenModels and children to show until a frame in temporaryShownModels. While
 * playback is in progress, Update turns the animator's normalized time into a frame and toggles
 * those children. Parts switched off along the way are logged in deactivatedModels, so replay,
 * stop and reset can turn them back on. A three-value state (done, in progress, paused) decides
 * whether play rebuilds, restarts or resumes.
 */
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Pairs a child object with the frame at which its visibility changes during playback.
/// </summary>
public class TemporaryModel
{
    public GameObject gameObject;
    public int frameNumber;
    public TemporaryModel(GameObject gameObject, int frameNumber)
    {
        this.gameObject = gameObject;
        this.frameNumber = frameNumber;
    }
}

public class GameObjectController : MonoBehaviour
{

    private Constant constant;
    public GameObject debugText;
    /// <summary>
    /// When true, the next frame lookup returns 0 and clears the flag. LoadModelFromResource sets
    /// it again for each new model.
    /// </summary>
    private bool skipFirstFrame = true;
    private GameObject currentModel;
    public GameObject buttonPlay;
    public GameObject buttonPause;
    public GameObject buttonSecondary;
    public GameObject controlBtn;
    public GameObject animationControllerButtons;
    public GameObject panelPlayButtons;
    public GameObject panelSecondaryButtons;
    private Animator currentAnimator;
    public Text debugTextDetails;
    /// <summary>
    /// Children kept inactive until playback reaches their frame. Filled by HideInitialChild.
    /// </summary>
    private List<TemporaryModel> temporaryHiddenModels = new List<TemporaryModel>();
    /// <summary>
    /// Children kept active until playback reaches their frame. Filled by ShowInitialChild.
    /// </summary>
    private List<TemporaryModel> temporaryShownModels = new List<TemporaryModel>();
    /// <summary>
    /// Children switched off during playback. ActivateHiddenModels turns them back on before
    /// replay, stop and reset.
    /// </summary>
    private List<TemporaryModel> deactivatedModels = new List<TemporaryModel>();
    /// <summary>
    /// Parts hidden by double-click. ShowUserSelectedModels restores and clears them.
    /// </summary>
    private List<GameObject> userSelectedModels = new List<GameObject>();
    /// <summary>
    /// Model ids that LoadModelFromResource leaves unrotated. Every other model is turned 180
    /// degrees by MirrorModel.
    /// </summary>
    private string[] modelUnknown = { "101_001_001", "102_001_001", "102_004_001", "201_003_001" };
    /// <summary>
    /// Starts as done, so the first PlayAnimation after a load takes the full reset path.
    /// </summary>
    private AnimationState currentAnimationState = AnimationState.ANIMATION_DONE;
    private float currentModelTotalFrame;
    private float currentModelFrameRate;
    private double currentModelAnimationLength;

    public GameObject textDialog;
    public GameObject headerBar;
    public GameObject bodyBackground;
    public GameObject imageTitle;
    public GameObject textSubtitle;
    public GameObject textDetails;
    public GameObject btnArrow;

    /// <summary>
    /// Found once in Start. LoadModelFromResource and ResetAll use it to apply a stored camera
    /// preset.
    /// </summary>
    DataSaveManager dataSaveManager;

    void Start()
    {
        buttonPause.SetActive(false);
        debugTextDetails = debugText.GetComponentInChildren<Text>();
        constant = new Constant();
        dataSaveManager = UnityEngine.Object.FindObjectOfType<DataSaveManager>();
    }

    void Update()
    {
        // Frame tracking and part toggling run only while in progress. Paused or done frames leave
        // the scene as it is.
        if(currentAnimationState == AnimationState.ANIMATION_IN_PROGRESS)
        {
            int nowFrame = getCurrentFrame();
            debugTextDetails.text = "Frame : " + nowFrame + "/" + currentModelTotalFrame;
            // Playback counts as finished at the last frame index: for a 120-frame model, frame
            // 119 ends it. With no frame info the total is 0, so frame 0 ends playback on the
            // first check.
            if (nowFrame >= (currentModelTotalFrame - 1))
            {
                debugTextDetails.text = "Animation Done";
                buttonPause.SetActive(false);
                buttonPlay.SetActive(true);
                currentAnimationState = AnimationState.ANIMATION_DONE;
            }
            else
            {
                ShowTemporaryModels(nowFrame);
                HideTemporaryModels(nowFrame);
            }
        }
            
    }

    public void PlayAnimation()
    {
        // From done, the animator and parts are reset, the state moves to in progress, and the
        // method calls itself once. That call takes the else branch and, since the state is not
        // paused, starts the clip at time 0.
        if(currentAnimationState == AnimationState.ANIMATION_DONE)
        {
            ResetAnimator();
            HideInitialChild(Constant.GameObjectID);
            ActivateHiddenModels();
            currentAnimationState = AnimationState.ANIMATION_IN_PROGRESS;
            PlayAnimation();
        }
        else
        {
            HideInitialChild(Constant.GameObjectID);
            ActivateHiddenModels();
            buttonPlay.SetActive(false);
            buttonPause.SetActive(true);
            currentAnimator.speed = 1;
            // A paused animator resumes where it stopped once speed is back at 1. Only a start
            // that is not from pause restarts the clip at its beginning.
            if (currentAnimationState != AnimationState.ANIMATION_PAUSED)
            {
                try
                {
                    // Errors from Play are printed rather than thrown, so the state still moves to
                    // in progress.
                    currentAnimator.Play("Take 001", 0, 0);
                }
                catch (System.Exception e)
                {
                    print(e.Message);
                }
            }
            currentAnimationState = AnimationState.ANIMATION_IN_PROGRESS;
        }
        
    }

    public void PlayAnimation(float time)
    {
        // Same flow as the parameterless overload, but the clip starts at the given normalized
        // time, for example 0.25 for a quarter of the way through.
        if (currentAnimationState == AnimationState.ANIMATION_DONE)
        {
            ResetAnimator();
            HideInitialChild(Constant.GameObjectID);
            ActivateHiddenModels();
            currentAnimationState = AnimationState.ANIMATION_IN_PROGRESS;
            PlayAnimation(time);
        }
        else
        {
            print("Secondary time : " + time);
            HideInitialChild(Constant.GameObjectID);
            ActivateHiddenModels();
            buttonPlay.SetActive(false);
            buttonPause.SetActive(true);
            currentAnimator.speed = 1;
            if (currentAnimationState != AnimationState.ANIMATION_PAUSED)
            {
                print("Animation Time Reset");
                try
                {
                    currentAnimator.Play("Take 001", 0, time);
                }
                catch (System.Exception e)
                {
                    print(e.Message);
                }
            }
            currentAnimationState = AnimationState.ANIMATION_IN_PROGRESS;
        }
        
    }

    public void PauseAnimation()
    {
        buttonPlay.SetActive(true);
        buttonPause.SetActive(false);
        // Speed 0 freezes the animator on its current pose. The paused state makes the next
        // PlayAnimation resume rather than restart.
        currentAnimator.speed = 0;
        currentAnimationState = AnimationState.ANIMATION_PAUSED;
    }

    /// <summary>
    /// Returns to the start pose and done state, registers the initially hidden children again, and
    /// turns back on the parts switched off during playback.
    /// </summary>
    public void StopAnimation()
    {
        ResetAnimator();
        HideInitialChild(Constant.GameObjectID);
        ActivateHiddenModels();
    }

    public void GoToFrame(int frame)
    {
        // The state is set to in progress first, so PlayAnimation(float) skips its reset branch
        // and, not being paused, plays from the computed time. For frame 30 of a 120-frame model
        // the time is 30 / 120 = 0.25.
        currentAnimationState = AnimationState.ANIMATION_IN_PROGRESS;
        ModelFrameInfo info = constant.GetModelFrameInfo(Constant.GameObjectID);
        print("Frame : " + frame+ "\nFrame Count : "+ info.GetFrameCount());
        PlayAnimation((float)frame / info.GetFrameCount());
    }

    public int getCurrentFrame()
    {
        // Frame = clip length in seconds × fraction of the current loop × frame rate. For a 4 s
        // clip at 30 fps and normalizedTime 1.25, the fraction is 0.25, so 4 × 0.25 × 30 = 30. The
        // cast to int truncates toward zero.
        float time =  System.Convert.ToSingle(currentModelAnimationLength) * (currentAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime % 1) * currentModelFrameRate;
        // Right after a model load, the first reading is forced to 0 and the flag is cleared.
        if (skipFirstFrame)
        {
            time = 0;
            skipFirstFrame = false;
        }
        return (int)time;
    }
    /// <summary>
    /// Same formula, but for a normalized time given by the caller instead of read from the
    /// animator.
    /// </summary>
    public int getCurrentFrame(float normalizeTime)
    {
        UnityEngine.Debug.Log("this.currentModelFrameRate" + currentModelFrameRate);
        float time = System.Convert.ToSingle(currentModelAnimationLength) * (normalizeTime % 1) * currentModelFrameRate;
        if (skipFirstFrame)
        {
            time = 0;
            skipFirstFrame = false;
        }
        return (int)time;
    }

    /// <summary>
    /// Returns the raw normalized time, which can exceed 1 after looping. Any exception, such as
    /// having no animator assigned, yields 0.
    /// </summary>
    public float getCurrentNormalizedTime()
    {
        try
        {
            return currentAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime;
        }
        catch (System.Exception)
        {
            return 0;
        }
    }
    /// <summary>
    /// Loads the model, then fills the text dialog with the header color, title image, subtitle and
    /// body text, and shows the menu's text item.
    /// </summary>
    public void LoadDynamicModel(string modelName, string title, string text, string headerColor, string headerImage)
    {
        ResetAnimator();
        LoadModelFromResource(modelName);
        Constant.GameObjectHeaderColor = headerColor;
        Constant.GameObjectHeaderImage = headerImage;
        textDialog.SetActive(true);
        Color col;
        // An unparseable color string leaves the header bar's previous color in place.
        if(ColorUtility.TryParseHtmlString(headerColor, out col))
        {
            headerBar.GetComponent<Image>().color = col;
        }
        imageTitle.GetComponentInChildren<Image>().sprite = Resources.Load<Sprite>(headerImage);
        textSubtitle.GetComponentInChildren<Text>().text = title;
        textDetails.GetComponentInChildren<Text>().text = text;

        // For these three model ids the body text runs past the box width instead of wrapping.
        if(modelName == "101_009_006" || modelName == "101_009_008" || modelName == "201_016_001")
        {
            textDetails.GetComponentInChildren<Text>().horizontalOverflow = HorizontalWrapMode.Overflow;
        }
        else
        {
            textDetails.GetComponentInChildren<Text>().horizontalOverflow = HorizontalWrapMode.Wrap;
        }

        FindObjectOfType<Menu>().showTextItem();
    }

    public void LoadModelFromResource(string name)
    {
        // The id is stored first because the helpers called below read Constant.GameObjectID. The
        // three playback lists are then cleared so entries from the previous model do not linger.
        Constant.GameObjectID = name;
        DestroyModel();
        temporaryHiddenModels.Clear();
        temporaryShownModels.Clear();
        deactivatedModels.Clear();
        skipFirstFrame = true;

        // DestroyModel has already destroyed this object. Destroy takes effect at the end of the
        // frame, so the object still compares non-null here.
        if (currentModel != null)
        {
            Destroy(currentModel);
        }
        // Prefabs are looked up as 3dModels/<id>. If none exists, nothing below runs, and the
        // previous model has already been destroyed.
        GameObject loadedModel = Resources.Load("3dModels/" + name, typeof(GameObject)) as GameObject;
        if (loadedModel != null)
        {
            currentModel = Instantiate(loadedModel);
            bool isUnknownModel = false;
            foreach (var item in modelUnknown)
            {
                if (item.Equals(name))
                {
                    isUnknownModel = true;
                    break;

                }
            }
            if (!isUnknownModel)
            {
                MirrorModel();
            }
            GetAnimatorOfModel(name);
            ResetModelZoom();
            ShowModelDebugInfo(name);
            // Builds both toggle lists from Constant's init and non-init entries for this id
            // before the parts hidden by double-click are restored.
            HideInitialChild(name);
            ShowInitialChild(name);
            ShowUserSelectedModels();
            userSelectedModels.Clear();
            panelSecondaryButtons.SetActive(false);
            buttonSecondary.SetActive(false);
            // Secondary controls appear only when the model has a secondary frame greater than 0.
            if (constant.GetModelSecondaryFrame(name) > 0)
            {
                buttonSecondary.SetActive(true);
                panelSecondaryButtons.SetActive(true);
            }
            ModelFrameInfo info = constant.GetModelFrameInfo(name);
            if (info != null)
            {
                currentModelTotalFrame = info.GetFrameCount();
                currentModelFrameRate = info.GetFrameRate();
                currentModelAnimationLength = info.GetAnimationLength();
            }
            else
            {
                currentModelTotalFrame = 0;
                currentModelFrameRate = 0;
                currentModelAnimationLength = 0;
            }

            // Add Collider
            if (currentModel != null)
            {
                // Every descendant of the model root gets a MeshCollider.
                GetAllChilds(currentModel.transform);
            }

            // CheckGameObject returns true only when no preset matches, and only then is the
            // camera reset to its default. When a preset matches, it has already been applied.
            if (dataSaveManager.CheckGameObject(currentModel.name))
            {
                print("Model Not Found in DataManager");
                ResetCamera();
            }

        }

    }

    /// <summary>
    /// Adds 180 degrees to the model's y rotation and keeps x and z.
    /// </summary>
    public void MirrorModel()
    {
        if (currentModel != null)
        {
            currentModel.transform.eulerAngles = new Vector3(currentModel.transform.eulerAngles.x, currentModel.transform.eulerAngles.y + 180, currentModel.transform.eulerAngles.z);
        }
    }

    // Add Collider to child model.
    List<Transform> GetAllChilds(Transform _t)
    {
        List<Transform> list = new List<Transform>();
        // Recurses into any child that has children of its own, so every level receives a
        // collider.
        foreach (Transform item in _t)
        {
            item.gameObject.AddComponent<MeshCollider>();
            if (item.childCount > 0)
            {
                list.AddRange(GetAllChilds(item));
            }
        }
        return list;
    }


    private void ShowModelDebugInfo(string name)
    {
        debugTextDetails.text = "Model : " + name;
    }

    private void DestroyModel()
    {
        if (currentModel != null)
        {
            Destroy(currentModel);
        }
    }

    /// <summary>
    /// Looks for a controller named "&lt;id&gt; Animator Controller" beside the prefab. If it is
    /// missing or anything throws, the animation buttons are hidden. Otherwise the model's
    /// Animator, added if absent, gets an instance of the controller, is parked at time 0 with
    /// speed 0, and the buttons are shown.
    /// </summary>
    private void GetAnimatorOfModel(string name)
    {
        try
        {
            Object loadedAnimatorController = Resources.Load("3dModels/" + name + " Animator Controller", typeof(RuntimeAnimatorController));
            if (loadedAnimatorController == null)
            {
                animationControllerButtons.SetActive(false);
                return;
            }
            RuntimeAnimatorController animatorController = Instantiate(loadedAnimatorController) as RuntimeAnimatorController;
            currentAnimator = currentModel.GetComponent<Animator>();
            if(currentAnimator == null)
            {
                currentModel.AddComponent<Animator>();
                currentAnimator = currentModel.GetComponent<Animator>();
            }
            currentAnimator.runtimeAnimatorController = animatorController;
            currentAnimator.Play("Take 001", 0, 0f);
            currentAnimator.speed = 0;
            animationControllerButtons.SetActive(true);
        }
        catch (System.Exception)
        {
            animationControllerButtons.SetActive(false);
        }
    }

    /// <summary>
    /// Seeks to a normalized time, leaves the animator paused there, then applies part visibility
    /// for that frame. PauseAnimation sets the state to paused, so a later play resumes from this
    /// point.
    /// </summary>
    public void SetFrame(float normalizedTime)
    {
        if (currentAnimator != null)
        {
            currentAnimationState = AnimationState.ANIMATION_IN_PROGRESS;
            currentAnimator.Play("Take 001", 0, normalizedTime);
            PauseAnimation();
            // Each getCurrentFrame call can clear skipFirstFrame. Right after a load, the call in
            // this log line returns 0 and the two calls below get the computed frame.
            UnityEngine.Debug.Log("<><><><><><><><><><> " + normalizedTime + " <><><><>" + getCurrentFrame(normalizedTime));
            ShowTemporaryModels(getCurrentFrame(normalizedTime));
            HideTemporaryModels(getCurrentFrame(normalizedTime));
        }
    }

    /// <summary>
    /// Returns the normalized time of a frame. The clip length is in seconds, so it is multiplied
    /// by the frame rate. For example, frame 30 of a 4 s clip at 30 fps gives 0.25.
    /// </summary>
    public float getNormalizedTime(int frame)
    {
        return (1f / (currentAnimator.GetCurrentAnimatorClipInfo(0)[0].clip.length * currentModelFrameRate)) * frame;
    }

    public int getTotalFrame()
    {
        return (int)currentModelTotalFrame;
    }

    public string GetCurrentModelName()
    {
        return currentModel.name;
    }

    public Vector3 GetCurrentModelTransformPosition()
    {
        return currentModel.transform.position;
    }

    public Vector3 GetCurrentModelTransformRotation()
    {
        return currentModel.transform.rotation.eulerAngles;
    }

    public void SetCurrentModelTransformPosition(Vector3 position)
    {
        currentModel.transform.position = position;
    }

    public void SetCurrentModelTransformRotation(Vector3 rotation)
    {
        currentModel.transform.eulerAngles = rotation;
    }

    public GameObject getCurrentObject()
    {
        return currentModel;
    }

    /// <summary>
    /// Restores a loaded model to its starting look: the camera preset or default camera, the
    /// animator at its start, initial part visibility, default zoom, and user-hidden parts shown
    /// again.
    /// </summary>
    public void ResetAll()
    {
        if (dataSaveManager.CheckGameObject(currentModel.name))
        {
            print("Model Not Found in DataManager");
            ResetCamera();
        }
        ResetAnimator();
        HideInitialChild(Constant.GameObjectID);
        ActivateHiddenModels();
        ResetModelZoom();
        ShowUserSelectedModels();
        userSelectedModels.Clear();
    }

    public void ShowBoneApp()
    {
        Process.Start(@"%AppData%\..\Local\Google\Chrome\Application\chrome.exe", "http:\\www.YourUrl.com");
    }


    public void ResetCamera()
    {
        FindObjectOfType<CameraManager>().Reset();
    }

    /// <summary>
    /// Rebind returns the animator to its default pose, and speed 0 keeps it still. The done state
    /// makes the next PlayAnimation take its full reset path. The buttons are reset even when there
    /// is no animator.
    /// </summary>
    private void ResetAnimator()
    {
        if (currentAnimator != null)
        {
            currentAnimator.Rebind();
            currentAnimator.speed = 0;
        }
        buttonPlay.SetActive(true);
        buttonPause.SetActive(false);
        currentAnimationState = AnimationState.ANIMATION_DONE;
    }

    /// <summary>
    /// Matches Constant's init entries for the model to children by exact name, hides each match,
    /// and records its reveal frame. The parameterless GetComponentsInChildren skips inactive
    /// objects, so children that are already hidden are not matched again.
    /// </summary>
    private void HideInitialChild(string modelName)
    {
        List<ModelAdditionalInfo> list = constant.GetModelAllInitInfo(modelName);
        Transform[] children = currentModel.GetComponentsInChildren<Transform>();
        if (list != null)
        {
            foreach (var item in list)
            {
                foreach (Transform child in children)
                {
                    if (child.name.Equals(item.GetChildModelId()))
                    {
                        SetHidden(child.gameObject, item.GetFrameNumber());
                    }
                }
            }
        }
    }

    /// <summary>
    /// Uses the same matching with the non-init entries: each match is shown now and recorded with
    /// the frame at which it disappears.
    /// </summary>
    private void ShowInitialChild(string modelName)
    {
        List<ModelAdditionalInfo> list = constant.GetModelAllNonInitInfo(modelName);
        Transform[] children = currentModel.GetComponentsInChildren<Transform>();
        if (list != null)
        {
            foreach (var item in list)
            {
                foreach (Transform child in children)
                {
                    if (child.name.Equals(item.GetChildModelId()))
                    {
                        SetShow(child.gameObject, item.GetFrameNumber());
                    }
                }
            }
        }
    }

    /// <summary>
    /// Sets the zoom controller to a fixed value of 30.
    /// </summary>
    private void ResetModelZoom()
    {
        FindObjectOfType<ZoomControll>().setZoom(30);
    }

    /// <summary>
    /// Turns on each hide-until-frame child once its frame is reached. For an entry at frame 40,
    /// frames 0 to 39 leave it off and frame 40 onward turns it on.
    /// </summary>
    private void ShowTemporaryModels(int frameNumber)
    {
       
        foreach (TemporaryModel temporaryModel in temporaryHiddenModels)
        {
            if (frameNumber >= temporaryModel.frameNumber)
            {
                temporaryModel.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Turns off children whose name matches a show-until-frame entry once that entry's frame is
    /// reached, and records them for later reactivation. Only active children are scanned, because
    /// the parameterless GetComponentsInChildren skips inactive ones.
    /// </summary>
    private void HideTemporaryModels(int frameNumber)
    {
        Transform[] children = currentModel.GetComponentsInChildren<Transform>();
        foreach (Transform child in children)
        {
            foreach (TemporaryModel temporaryModel in temporaryShownModels)
            {
                if (frameNumber >= temporaryModel.frameNumber)
                {
                    if (child.name.Equals(temporaryModel.gameObject.name))
                    {
                        child.gameObject.SetActive(false);
                        DeactivateModels(child.gameObject, temporaryModel.frameNumber);
                    }
                }
            }
        }
    }

    private void SetHidden(GameObject gameObject, int frameNumber)
    {
        TemporaryModel temporaryModel = new TemporaryModel(gameObject, frameNumber);
        temporaryHiddenModels.Add(temporaryModel);
        gameObject.SetActive(false);
    }

    private void SetShow(GameObject gameObject, int frameNumber)
    {
        TemporaryModel temporaryModel = new TemporaryModel(gameObject, frameNumber);
        temporaryShownModels.Add(temporaryModel);
        gameObject.SetActive(true);
    }

    private void DeactivateModels(GameObject gameObject, int frameNumber)
    {
        TemporaryModel temporaryModel = new TemporaryModel(gameObject, frameNumber);
        deactivatedModels.Add(temporaryModel);
    }

    /// <summary>
    /// Turns on every part switched off during playback. The list is not cleared here.
    /// </summary>
    private void ActivateHiddenModels()
    {
        foreach (TemporaryModel temporaryModel in deactivatedModels)
        {
            temporaryModel.gameObject.SetActive(true);
        }
    }


    /// <summary>
    /// Hides every child named childId and records it for later restore, unless the model's
    /// non-hide list contains that id. If the model has no such list at all, nothing is hidden.
    /// </summary>
    public void HideBoneOnDoubleClick(string childId)
    {
        string[] permissionList = constant.GetNonHideModelInfo(Constant.GameObjectID);
        if (permissionList == null)
        {
            return;
        }
        foreach (var permissionItem in permissionList)
        {
            if (permissionItem.Equals(childId))
            {
                return;
            }
        }
        Transform[] children = currentModel.GetComponentsInChildren<Transform>();
        foreach (Transform child in children)
        {
            if (child.name.Equals(childId))
            {
                child.gameObject.SetActive(false);
                userSelectedModels.Add(child.gameObject);
            }
        }
        return;
    }

    public void ShowUserSelectedModels()
    {
        foreach (GameObject item in userSelectedModels)
        {
            item.SetActive(true);
        }
        userSelectedModels.Clear();
    }


    /// <summary>
    /// Hides the given objects without recording them. The parameter hides the field of the same
    /// name, and null is ignored.
    /// </summary>
    public void HideUserSelectedModels(List<GameObject> userSelectedModels)
    {
        if (userSelectedModels == null)
        {
            return;
        }
        foreach (GameObject item in userSelectedModels)
        {
            item.SetActive(false);
        }
    }

    /// <summary>
    /// Joins the names of user-hidden parts with commas. An empty list gives an empty string.
    /// </summary>
    public string getUserSelectedModels()
    {
        List<string> list = new List<string>();
        foreach (var item in userSelectedModels)
        {
            list.Add(item.name);
        }
        return string.Join(",", list.ToArray());
    }

    public void ExpandTextDialog()
    {
        var arrow = btnArrow.GetComponentInChildren<Image>();

        // A y scale of exactly 0 counts as collapsed and is tweened to full height over 0.2 s with
        // the down-arrow icon. Any other scale is tweened to y 0 with the up-arrow icon.
        var collapsed = bodyBackground.transform.localScale.y == 0;

        if(collapsed)
        {
            arrow.sprite = Resources.Load<Sprite>("down_arrow");

            LeanTween.scale(bodyBackground, new Vector2(1, 1), 0.2f).setEaseLinear();
        }
        else
        {
            arrow.sprite = Resources.Load<Sprite>("up_arrow");

            LeanTween.scale(bodyBackground, new Vector2(1, 0), 0.2f).setEaseLinear();
        }

    }
}
