/*
 * Scrolls the decoration list by mouse wheel or drag through a Scrollbar, placing it each frame at
 * Y 106 plus the value times (height − 245).
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Shop_decoration : MonoBehaviour ,IBeginDragHandler , IDragHandler, IEndDragHandler {
	float MyPositionY = 106f;
	public GameObject Scrollbar;
	float MyPositionX;
	bool Scrollable = true;
	float DragFromY;
	float scroll;

	void Update ()
	{
		if (!Scrollable) return;
		scroll = Input.GetAxis("Mouse ScrollWheel");
		if ( scroll> 0f ) // forward
		{
			Scrollbar.GetComponent<Scrollbar>().value -= scroll;
		}
		else if( scroll< 0f ) // backwards
		{
			Scrollbar.GetComponent<Scrollbar>().value -= scroll;
		}
		transform.position = new Vector3(MyPositionX,MyPositionY + Scrollbar.GetComponent<Scrollbar>().value * (gameObject.GetComponent<RectTransform>().sizeDelta.y - 245f),90);
	}




	public void OnBeginDrag(PointerEventData eventData){
		DragFromY = eventData.position.y;

	}

	/// <summary>
	/// DragFromY is set only in OnBeginDrag, so each event subtracts the offset measured from the
	/// drag's start point, not from the previous event.
	/// </summary>
	public void OnDrag(PointerEventData eventData){

		Scrollbar scrollbar = Scrollbar.GetComponent<Scrollbar>();
		scrollbar.value -= (DragFromY - eventData.position.y)/(gameObject.GetComponent<RectTransform>().sizeDelta.y - 245f)/100f;

	}

	public void OnEndDrag(PointerEventData eventData){


	}
}
