/*
 * Extension helpers for UI. SetText looks up localized text by the numeric value of a TextID. The
 * Image and Text helpers run short DOTween fades used when items are picked up, shown, hidden or
 * clicked.
 */
using UnityEngine.UI;
using DG.Tweening;
using System;

public static class Extension
{
    public static void SetText(this Text text, TextID textId)
    {
        text.text = LanguageManager.Instance.GetText(((int)textId).ToString());
    }

    public static void GetItem(this Image image)
    {
        // DOKill(false) stops running tweens without jumping them to their end, so the new fade
        // starts from the current alpha.
        image.DOKill(false);

        // The image stops receiving clicks at once, before the fade finishes, so the item cannot
        // be clicked again during the fade.
        image.raycastTarget = false;

        image.DOFade(0, 1);
    }

    public static void GetItem(this Image image, Action finish)
    {
        image.DOKill(false);

        image.raycastTarget = false;

        image.DOFade(0, 1).OnComplete(()=> 
        {
            finish.Invoke();
        });
    }

    public static void ShowItem(this Image image)
    {
        image.DOKill(false);

        // Clicks are enabled only after the fade-in completes.
        image.DOFade(1, 0.5f).OnComplete(()=> { image.raycastTarget = true; });
    }

    public static void HideItem(this Image image)
    {
        image.DOKill(false);

        image.raycastTarget = false;

        image.DOFade(0, 0.5f);
    }

    public static void ClickItemFade(this Image image)
    {
        // DOComplete settles any running tween at its end value before the new flash starts, so
        // rapid clicks always finish at alpha 1.
        image.DOComplete(false);

        image.DOFade(0, 0.1f).OnComplete(() => { image.DOFade(1, 0.1f); });
    }

    public static void ClickItemFade(this Text text)
    {
        text.DOComplete(false);

        // The text flashes grey and always ends black, whatever its color was before.
        text.DOColor(UnityEngine.Color.grey, 0.1f).OnComplete(()=> {  text.DOColor(UnityEngine.Color.black, 0.1f); });

    }
}
