/*
 * Plays the sound manager's button effect whenever the object this is attached to is clicked.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class UIPlaySound : MonoBehaviour, IPointerClickHandler
{
    void IPointerClickHandler.OnPointerClick(PointerEventData eventData)
    {
        SoundManager.Instance.PlayButtonEffect();
    }
}
