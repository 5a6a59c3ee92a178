/*
 * Serializable settings object filled from JSON; showInters defaults to true.
 */
using System;
using UnityEngine;

[Serializable]
public class AdInfo 
{
    public bool showInters = true;
    public string chinaView = string.Empty;
    public string moregame = string.Empty;
}
