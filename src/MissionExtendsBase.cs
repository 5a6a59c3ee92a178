/*
 * Base class for mission sub-panels. Init keeps the object passed by the opener, and Close only
 * deactivates the GameObject. The subclasses shown override Init and call base.Close.
 */
using UnityEngine;

public class MissionExtendsBase : MonoBehaviour
{
    protected Object m_Object;

    public virtual void Init(Object o)
    {
        m_Object = o;
    }

    public virtual void Close()
    {
        gameObject.SetActive(false);
    }
}
