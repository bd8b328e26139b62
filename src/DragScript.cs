/*
 * On drag end, unless LevelManagerScript.isSwaping is set, passes this object's name parsed as an
 * integer to CheckIfCanMove, then plays a click. Begin and drag do nothing.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DragScript : MonoBehaviour, IDragHandler, IBeginDragHandler, IEndDragHandler
{
    public void OnBeginDrag(PointerEventData ptData)
    {
    }

    public void OnDrag(PointerEventData ptData)
    {
    }

    public void OnEndDrag(PointerEventData ptData)
    {
        if (!LevelManagerScript.isSwaping)
        {
            LevelManagerScript.Instance.CheckIfCanMove(int.Parse(gameObject.name));
            LevelManagerScript.Instance.PlayClickAudio();
        }
    }
}
