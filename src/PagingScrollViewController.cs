using UnityEngine;
using UnityEngine.EventSystems;

// ページ単位でスクロールするビュー（"Scroll View"に付ける）
public class PagingScrollViewController : ViewController, IBeginDragHandler, IEndDragHandler
{
	/// <summary>
	/// デリゲート ページ切替
	/// </summary>
	public delegate void onPageChange(int PageOld, int PageNew);

	private int Page;
	private int PageMax;
	private Vector2 DragStartPosition;
	private onPageChange PageChangeCallback;

	/// <summary>
	/// PageMax is the last page index, so pages run from 0 to PageMax.
	/// </summary>
	public void SetPageMax(int max)
	{
		PageMax = max;
	}

	public int GetPageMax()
	{
		return PageMax;
	}

	public int GetPage()
	{
		return Page;
	}

	public void SetPageChangeCallback(onPageChange callback)
	{
		PageChangeCallback = callback;
	}

	/// <summary>
	/// Puts "Scroll Content" at the current page, one view width a page.
	/// </summary>
	public void ShowPage()
	{
		Transform content = transform.FindChild("Scroll Content");
		content.localPosition = new Vector3(-Page * CachedRectTransform.rect.width, content.localPosition.y, content.localPosition.z);
	}

	public void OnBeginDrag(PointerEventData eventData)
	{
		DragStartPosition = eventData.position;
	}

	/// <summary>
	/// A drag that ends to the left shows the next page, one to the right the previous page.
	/// </summary>
	public void OnEndDrag(PointerEventData eventData)
	{
		float delta = eventData.position.x - DragStartPosition.x;
		int PageOld = Page;
		if (delta < 0.0f && Page < PageMax)
		{
			Page++;
		}
		else if (delta > 0.0f && Page > 0)
		{
			Page--;
		}
		ShowPage();
		if (Page != PageOld && PageChangeCallback != null)
		{
			PageChangeCallback(PageOld, Page);
		}
	}
}
