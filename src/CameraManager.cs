/*
 * Drives an orbiting orthographic camera from pointer drags, scrolling and two-finger pinches, and
 * captures 256-pixel snapshots for bookmarks. The committed pose is held in CameraTransform,
 * CameraRotation and CameraZoom. A drag in progress writes only TmpCameraTransform or
 * TmpCameraRotation, and EndDrag folds those into the committed values. UpdateCamera rebuilds the
 * transform from committed plus temporary values, so callers that set the public fields directly,
 * as BookmarkDialog.Load does, must call it afterward.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class CameraManager : MonoBehaviour
{
    private Vector3 defaultCameraPos = new Vector3(0, 0, -10);
    /// <summary>
    /// The starting orthographic size equals CAMERA_ZOOM_MIN_VALUE, so after a reset the view is
    /// zoomed fully out.
    /// </summary>
    private float defaultCameraSize = 0.05f;

    private Vector3 dragStartPos;

    public static CameraManager Instance { get { return instance; } }
    private static CameraManager instance = new CameraManager();

    public Vector3 CameraTransform;
    public Vector3 CameraRotation;
    public float CameraZoom;
    public Vector3 TmpCameraTransform;
    public Vector3 TmpCameraRotation;

    public RenderTexture renderTexture;
    public Texture2D capturedTexture;


    public const int TEXTURE_SIZE = 256;

    //2Drag
    public bool DragObjectClicked;



    /// <summary>
    /// The names follow the zoom effect: MAX is the smallest orthographic size (closest view) and
    /// MIN the largest, so every clamp uses MAX as its lower bound.
    /// </summary>
    public static float CAMERA_ZOOM_MAX_VALUE = 0.005f;
    public static float CAMERA_ZOOM_MIN_VALUE = 0.05f;
    public static float RotationSensitivity = 0.9f;
    public static float TransformSensitivity = 0.0005f;
    public static Color DEFAULT_BG_COLOR = new Color(0.19215687f, 0.3019608f, 0.4745098f);


    //2Scroll
    private bool isZooming;

    private Vector3 PositionDistance;

    private Vector3 iniPosition;

    //2Debug
    public GameObject debugText;
    private Text debugTextDetails;



    /// カメラコンポーネント (キャッシュ)
    private Camera _camera;
    public Camera Camera
    {
        get
        {
            if (_camera == null)
            {
                _camera = GetComponent<Camera>();
            }
            return _camera;
        }
    }

    void Awake()
    {
        DragObjectClicked = false;
        // Both capture textures are created once and reused, so each CaptureScreen call returns
        // the same Texture2D, overwritten by the next capture.
        renderTexture = new RenderTexture(TEXTURE_SIZE, TEXTURE_SIZE, 32);
        renderTexture.wrapMode = TextureWrapMode.Clamp;
        renderTexture.filterMode = FilterMode.Point;
        renderTexture.anisoLevel = 0;
        renderTexture.useMipMap = false;

        capturedTexture = new Texture2D(TEXTURE_SIZE, TEXTURE_SIZE, TextureFormat.RGB24, false);
        capturedTexture.wrapMode = TextureWrapMode.Clamp;
        capturedTexture.anisoLevel = 0;
    }

    void Start()
    {
        debugTextDetails = debugText.GetComponentInChildren<Text>();


        Camera.backgroundColor = DEFAULT_BG_COLOR;

        Reset();

        isZooming = false;
    }

    public void BeginDrag(BaseEventData baseEvent)
    {
        if (isZooming)
        {
            return;
        }

        // When SelectionManager reports a hit, the whole drag pans the camera, whichever button
        // started it.
        if (FindObjectOfType<SelectionManager>().hitted2Drag == true)
        {
            DragObjectClicked = true;
            dragStartPos = Input.mousePosition;
        }
        var evt = (baseEvent as PointerEventData);

        if (evt.button == PointerEventData.InputButton.Middle)
        {
            dragStartPos = Input.mousePosition;
        }
        else if (evt.button == PointerEventData.InputButton.Left)
        {// left - Rotate
            dragStartPos = Input.mousePosition;
        }
        else if (evt.button == PointerEventData.InputButton.Right)
        {
            dragStartPos = Input.mousePosition;

            // Right-drag zoom tracks the last pointer position, which Drag updates on every event,
            // instead of the drag start position.
            iniPosition = Input.mousePosition;
        }
    }

    public void EndDrag(BaseEventData baseEvent)
    {
        if (isZooming)
        {
            return;
        }

        if (DragObjectClicked == true)
        {
            CameraTransform += TmpCameraTransform;
            TmpCameraTransform = Vector3.zero;
            DragObjectClicked = false;
            UpdateCamera();
            return;
        }

        var evt = (baseEvent as PointerEventData);
        if (evt.button == PointerEventData.InputButton.Middle)
        {
            CameraTransform += TmpCameraTransform;
            TmpCameraTransform = Vector3.zero;
        }
        else if (evt.button == PointerEventData.InputButton.Left)
        {
            CameraRotation += TmpCameraRotation;
            // Pitch is clamped to ±89 degrees when committed as well, so the stored rotation never
            // exceeds the limit UpdateCamera applies.
            CameraRotation.y = Mathf.Max(-89, Mathf.Min(CameraRotation.y, 89));
            TmpCameraRotation = Vector3.zero;
        }
        UpdateCamera();
    }

    public void Drag(BaseEventData baseEvent)
    {
        if (isZooming)
        {
            return;
        }

        // The offset is measured from the drag start, so each event replaces the temporary values
        // instead of adding to them.
        Vector3 diff = Input.mousePosition - dragStartPos;

        if (DragObjectClicked == true)
        {
            // zoomRate maps the size to 0 at 0.005 and 1 at 0.05; at size 0.05 a pixel pans 0.0005
            // * 0.5 / 4 = 0.0000625 units, twice as little as at 0.005.
            float zoomRate = (CameraZoom - CAMERA_ZOOM_MAX_VALUE) / (CAMERA_ZOOM_MIN_VALUE - CAMERA_ZOOM_MAX_VALUE);
            TmpCameraTransform = diff * TransformSensitivity * Mathf.Pow(0.5f, zoomRate) / 4f;
            UpdateCamera();
            return;
        }

        var evt = (baseEvent as PointerEventData);
        if (evt.button == PointerEventData.InputButton.Middle)
        {
            float zoomRate = (CameraZoom - CAMERA_ZOOM_MAX_VALUE) / (CAMERA_ZOOM_MIN_VALUE - CAMERA_ZOOM_MAX_VALUE);
            TmpCameraTransform = diff * TransformSensitivity * Mathf.Pow(0.5f, zoomRate) / 4f;
            Debug.Log("Drag------1");
        }
        else if (evt.button == PointerEventData.InputButton.Left)
        {
            // Horizontal movement becomes yaw (rotation.x) and vertical movement becomes pitch
            // (rotation.y), at 0.9 degrees per pixel.
            TmpCameraRotation = diff * RotationSensitivity;

            Debug.Log("Drag------2");
        }
        else if (evt.button == PointerEventData.InputButton.Right)
        {
            float deltaY = iniPosition.y - Input.mousePosition.y;

            iniPosition = Input.mousePosition;

            // Example: moving the cursor down 10 px gives deltaY 10, which shrinks the size by 1%
            // and zooms in.
            CameraZoom *= 1 - deltaY * 0.001f;
            CameraZoom = Mathf.Clamp(CameraZoom, CAMERA_ZOOM_MAX_VALUE, CAMERA_ZOOM_MIN_VALUE);

            Debug.Log("Drag------3");
        }
        UpdateCamera();
    }

    //2Scroll
    public void Scroll(BaseEventData baseEvent)
    {
        // One scroll step up (delta 1) shrinks the size by 2% and zooms in; scrolling down
        // enlarges it by the same rate.
        float change = (baseEvent as PointerEventData).scrollDelta.y * 0.02f;

        CameraZoom *= 1 - change;

        CameraZoom = Mathf.Clamp(CameraZoom, CAMERA_ZOOM_MAX_VALUE, CAMERA_ZOOM_MIN_VALUE);

        UpdateCamera();
    }

    public void Reset()
    {
        CameraTransform = Vector3.zero;
        CameraRotation = Vector3.zero;
        TmpCameraTransform = Vector3.zero;
        TmpCameraRotation = Vector3.zero;

        CameraZoom = this.defaultCameraSize;

        UpdateCamera();
    }

    public Texture2D CaptureScreen()
    {
        // Renders one frame of the main camera into the off-screen target, copies it into the CPU
        // texture, then points the camera back at the screen.
        Camera.main.targetTexture = renderTexture;
        RenderTexture.active = Camera.main.targetTexture;
        Camera.main.Render();

        // TextureにRenderTextureの中身を書き込む
        capturedTexture.ReadPixels(
            new Rect(0, 0, capturedTexture.width, capturedTexture.height), 0, 0);
        capturedTexture.Apply();

        RenderTexture.active = null;
        Camera.main.targetTexture = null;

        return capturedTexture;
    }

    public void UpdateCamera()
    {
        Vector3 translation = CameraTransform + TmpCameraTransform;
        Vector3 rotation = CameraRotation + TmpCameraRotation;
        rotation.y = Mathf.Max(-89, Mathf.Min(rotation.y, 89)); // -90 is too much.

        // Orbits the default point 10 units along -Z by pitch and then yaw, aims the camera at the
        // origin, and then pans along the camera's own local axes.
        this.transform.position = Quaternion.Euler(0, rotation.x, 0) * Quaternion.Euler(-rotation.y, 0, 0) * defaultCameraPos;
        this.transform.rotation = Quaternion.LookRotation(-this.transform.position);
        this.transform.Translate(-translation);
        Camera.orthographicSize = CameraZoom;

        debugTextDetails.text = "\nTransform : " + (Camera.transform.position) + "\nRotation : " + rotation + "\nZoom : " + CameraZoom + "\n";
    }

    //追加部分
    private float d_origin; // 拡大縮小する前の二本指の距離

    void Update()
    {
        // タッチ数が2の時、ピンチ判定を行う
        if (Input.touchCount == 2)
        {
            // 拡大縮小を始めたとき最初のタッチを距離を求める
            if (!isZooming)
            {
                // The distance is sampled when the pinch begins, so the first pinch frame adds no
                // zoom.
                d_origin = Vector3.Distance(Input.GetTouch(0).position, Input.GetTouch(1).position);
            }

            isZooming = true;
        }
        else
        {
            // isZooming also makes the drag handlers ignore pointer events while two fingers are
            // down.
            isZooming = false;
        }

        if (isZooming)
        {
            float d = Vector3.Distance(Input.GetTouch(0).position, Input.GetTouch(1).position);

            // Fingers moving 10 px further apart since the last frame multiply the size by 0.99
            // and zoom in; d_origin then moves to the new distance so each frame applies only its
            // own change.
            CameraZoom *= 1 - (d - d_origin) * 0.001f;
            CameraZoom = Mathf.Clamp(CameraZoom, CAMERA_ZOOM_MAX_VALUE, CAMERA_ZOOM_MIN_VALUE);

            UpdateCamera();

            d_origin = d;
        }
    }
}
