/*
 * Runs an action after a delay in seconds through a coroutine on this component, which Init sets
 * as the shared Instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CoroutineManager : MonoBehaviour
{
    public static CoroutineManager Instance { get; private set; }

    public void Init()
    {
        Instance = this;
    }

    /// <summary>
    /// Returns the Coroutine so a caller can cancel it with Stop before the action runs.
    /// </summary>
    public Coroutine DelayAction(float time,Action action)
    {
        return StartCoroutine(Coroutine(time,action));
    }

    public void Stop(Coroutine coroutine)
    {
        StopCoroutine(coroutine);
    }
    IEnumerator Coroutine(float time,Action action)
    {
        yield return new WaitForSeconds(time);
        action();
    }
}
