// UGUI
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;


public class BookmarkListItem : MonoBehaviour, IPointerClickHandler
{

	public Text TextLabel;
	public Image PreviewImage;


	public bool _selected=false; 

	public bool Selected {
		get
		{
			return _selected;
		}
		set
		{
			this._selected = value;
			// Tints the Image on this object light grey (0.8) when selected and white otherwise.
			this.GetComponent<Image> ().color = (this._selected ? new Color(0.8f,0.8f,0.8f,1) : Color.white);
		}
	}

	public BookmarkData Data;
	public string DataPath;
	public bool IsInvalid;


	/// <summary>
	/// The dialog's selection is set first, which unhighlights the previous row, and then this row
	/// highlights itself; a double click also loads it.
	/// </summary>
	public void OnPointerClick (PointerEventData eventData)
	{
		BookmarkDialog dialog = GetComponentInParent<BookmarkDialog>();
		dialog.SelectedItem = this;
		this.Selected = true;
		if (eventData.clickCount >= 2) {
			dialog.Load ();
		}
	}

	public void SetData(BookmarkData data)
	{
		// The sprite covers the full TEXTURE_SIZE square, matching the 256x256 capture that
		// CameraManager produces.
		this.PreviewImage.sprite = Sprite.Create(data.GetImage(), new Rect(0, 0, CameraManager.TEXTURE_SIZE, CameraManager.TEXTURE_SIZE), Vector2.zero);
		this.TextLabel.text = data.DataName;
		this.Data = data;
	}
}
