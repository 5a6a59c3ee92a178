/*
 * Base for UI windows run by WindowManager. Init stores the manager and this window's name, and it
 * must run before Btn_CloseWindow. Open activates the object and moves it last among its siblings
 * so it draws on top. Close is an empty hook for subclasses.
 */
using UnityEngine;

public class WindowBase : MonoBehaviour
{
    public WindowName m_WindowName { get; private set; }
    protected WindowManager m_manager { get; private set; }

    public virtual void Open()
    {
        gameObject.SetActive(true);
        transform.SetAsLastSibling();
    }

    public virtual void Init(WindowManager manager, WindowName name)
    {
        m_manager = manager;
        m_WindowName = name;
    }

    public virtual void Close() { }

    public void Btn_CloseWindow()
    {
        m_manager.CloseWindow(m_WindowName, false);
        SoundManager.Instance.PlayButtonEffect();
    }
}
